/*
 * When this object enters an EndPoint trigger, the race is lost: GamePlay's second fail panel is
 * shown, time is frozen and the Player-tagged object is destroyed.
 */
using UnityEngine;

public class Opponent2 : MonoBehaviour {

	public GameObject script;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void LevleFailed1() {
        Invoke("failads",0.2f);
        Time.timeScale = 0f;

        script.GetComponent<GamePlay>().GameFailPanel1();

		GameObject player = GameObject.FindGameObjectWithTag("Player");
		Object.Destroy(player);
	}

	void OnTriggerEnter( Collider obj)
	{

		if(obj.gameObject.tag=="EndPoint")
		{

            Invoke("LevleFailed1", 0f);
			print ("opponent2");
		}
	}

}
