/*
 * Awake turns on the start and end markers for GameMenu.Level, using child Level-1 of each parent
 * (level 1 uses child 0), and puts the player at the start marker's position and rotation.
 */
using UnityEngine;

public class Level2Enable : MonoBehaviour
{
	public GameObject LevelStart;
	public GameObject LevelEnd;

	public GameObject Player;

	void Awake ()
	{
		LevelStart.transform.GetChild (GameMenu.Level - 1).gameObject.SetActive (true);
		LevelEnd.transform.GetChild (GameMenu.Level - 1).gameObject.SetActive (true);

		Player.transform.position = LevelStart.transform.GetChild (GameMenu.Level-1).transform.position;
		Player.transform.rotation = LevelStart.transform.GetChild (GameMenu.Level-1).transform.rotation;
	}
}
