/*
 * Deactivates each LevelsToUnlock entry whose saved PlayerPrefs value has reached its level; the
 * values are read once, when this object starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelection : MonoBehaviour {


	public List<GameObject> LevelsToUnlock;

	void Start ()
	{
        // A missing key reads as 0, so the entry stays active. From LevelLock2 to LevelLock8 the
        // list index is the level minus 1, so LevelLock2 at 2 hides entry 1.
        if (PlayerPrefs.GetInt("LevelLock2", 0) >= 2)
        {
            LevelsToUnlock[1].SetActive(false);
        }
        
        if (PlayerPrefs.GetInt("LevelLock3", 0) >= 3)
        {
            LevelsToUnlock[2].SetActive(false);
        }
        
        if (PlayerPrefs.GetInt("LevelLock4", 0) >= 4)
        {
            LevelsToUnlock[3].SetActive(false);
        }
        
        if (PlayerPrefs.GetInt("LevelLock5", 0) >= 5)
        {
            LevelsToUnlock[4].SetActive(false);
        }

        if (PlayerPrefs.GetInt("LevelLock6", 0) >= 6)
        {
            LevelsToUnlock[5].SetActive(false);
        }

        if (PlayerPrefs.GetInt("LevelLock7", 0) >= 7)
        {
            LevelsToUnlock[6].SetActive(false);
        }

        if (PlayerPrefs.GetInt("LevelLock8", 0) >= 8)
        {
            LevelsToUnlock[7].SetActive(false);
        }

        // Entry 0 depends on the CityMode key reaching 2 rather than on a LevelLock key.
        if (PlayerPrefs.GetInt("CityMode", 0) >= 2)
        {
            LevelsToUnlock[0].SetActive(false);
        }

        // From here the index is the level minus 2: LevelLock10 maps to entry 8 and LevelLock16 to
        // entry 14, so the list needs at least 15 entries.
        if (PlayerPrefs.GetInt("LevelLock10", 0) >= 10)
        {
            LevelsToUnlock[8].SetActive(false);
        }

        if (PlayerPrefs.GetInt("LevelLock11", 0) >= 11)
        {
            LevelsToUnlock[9].SetActive(false);
        }

        if (PlayerPrefs.GetInt("LevelLock12", 0) >= 12)
        {
            LevelsToUnlock[10].SetActive(false);
        }

        if (PlayerPrefs.GetInt("LevelLock13", 0) >= 13)
        {
            LevelsToUnlock[11].SetActive(false);
        }

        if (PlayerPrefs.GetInt("LevelLock14", 0) >= 14)
        {
            LevelsToUnlock[12].SetActive(false);
        }

        if (PlayerPrefs.GetInt("LevelLock15", 0) >= 15)
        {
            LevelsToUnlock[13].SetActive(false);
        }

        if (PlayerPrefs.GetInt("LevelLock16", 0) >= 16)
        {
            LevelsToUnlock[14].SetActive(false);
        }
    }
}
