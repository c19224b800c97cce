/*
 * Handles the player bike's trigger collisions and level completion. Reaching an EndPoint removes
 * the opponents, spawns fireworks, swaps cameras and calls LevleComplete after a delay. Hitting an
 * opponent or obstacle shakes the camera, stops the bike and slows time, then CanvasActivate
 * restores the UI and normal speed. LevleComplete shows the completion panel, adds a reward for
 * the current level to the saved "totalScore", writes the next level's unlock key and pauses the
 * game. Progress passes to other screens only through PlayerPrefs keys and the static
 * GameMenu.Level.
 */
using UnityEngine;
using System;
using StartApp;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Holds the GamePlay component whose GameCompletePanel is opened on completion.
    /// </summary>
    public GameObject script;
    /// <summary>
    /// Its speed and accelFwd are zeroed on a collision.
    /// </summary>
    public BikeControl bikeScript;
    /// <summary>
    /// Hidden during the slowed-down hit and shown again by CanvasActivate.
    /// </summary>
    public GameObject Canvas;
    /// <summary>
    /// Activated at the finish, after the main camera's BikeCamera is disabled.
    /// </summary>
    public GameObject Camera;
    /// <summary>
    /// Only index 1 is used, so the array needs at least two entries.
    /// </summary>
    public GameObject[] FireWorks;
    /// <summary>
    /// Holds only the reward of the last completed level, replaced on each completion.
    /// </summary>
    public int Score;
    public int TotalScore;
    
    void Start() 
    {
        // GetInt returns 0 for a missing key, so a fresh install starts from 0.
        TotalScore = PlayerPrefs.GetInt("totalScore");
    }

    /// <summary>
    /// Called through Invoke by its name string, so renaming it also means changing that string.
    /// </summary>
    public void LevleComplete()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
        }

      script.GetComponent<GamePlay>().GameCompletePanel();
    
        
        if (GameMenu.Level == 1)
        {
            // "=+ 50" parses as assigning +50, so Score is set rather than increased; a saved
            // total of 300 becomes 350.
            Score =+ 50;
            // Rereads the saved total so the sum starts from what is stored, not from the copy
            // loaded in Start.
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            // Unlocks the next level by writing key LevelLockN with value N; most later branches
            // repeat this with their own N.
            PlayerPrefs.SetInt("LevelLock2", 2);

        }
        else if (GameMenu.Level == 2)
        {
            Score = +100;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            PlayerPrefs.SetInt("LevelLock3", 3);
        }
        else if (GameMenu.Level == 3)
        {
            Score = +150;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            PlayerPrefs.SetInt("LevelLock4", 4);
        }
        else if (GameMenu.Level == 4)
        {
            Score = +175;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            PlayerPrefs.SetInt("LevelLock5", 5);
        }
        else if (GameMenu.Level == 5)
        {
            Score = +175;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            PlayerPrefs.SetInt("LevelLock6", 6);
        }
        else if (GameMenu.Level == 6)
        {
            Score = +200;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            PlayerPrefs.SetInt("LevelLock7", 7);
        }
        else if (GameMenu.Level == 7)
        {
            Score = +250;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            PlayerPrefs.SetInt("LevelLock8", 8);
        }
        else if (GameMenu.Level == 8)
        {
            Score = +300;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            // Level 8 writes CityMode = 2 instead of a LevelLock key.
            PlayerPrefs.SetInt("CityMode", 2);
        }
        else if (GameMenu.Level == 9)
        {
            Score = +250;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            PlayerPrefs.SetInt("LevelLock10", 10);
        }
        else if (GameMenu.Level == 10)
        {
            Score = +275;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            PlayerPrefs.SetInt("LevelLock11", 11);
        }
        else if (GameMenu.Level == 11)
        {
            Score = +300;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            PlayerPrefs.SetInt("LevelLock12", 12);
        }
        else if (GameMenu.Level == 12)
        {
            Score = +325;
            // Adds to the field's current value without rereading PlayerPrefs first.
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            PlayerPrefs.SetInt("LevelLock13", 13);
        }
        else if (GameMenu.Level == 13)
        {
            Score = +350;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            PlayerPrefs.SetInt("LevelLock14", 14);
        }
        else if (GameMenu.Level == 14)
        {
            Score = +375;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            PlayerPrefs.SetInt("LevelLock15", 15);
        }
        else if (GameMenu.Level == 15)
        {
            Score = +400;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);
            PlayerPrefs.SetInt("LevelLock16", 16);
        }
        else if (GameMenu.Level == 16)
        {
            // Level 16 writes no unlock key; levels outside 1–16 earn no reward but still get the
            // panel and the pause.
            Score = +450;
            TotalScore = PlayerPrefs.GetInt("totalScore");
            TotalScore += Score;
            PlayerPrefs.SetInt("totalScore", TotalScore);

        }
        
        

        // A timeScale of zero stops physics and any pending Invoke calls.
        Time.timeScale = 0;
    }

    void OnTriggerEnter(Collider obj)
    {
        // Finish trigger; the fireworks spawn at this object's position and rotation.
        if (obj.gameObject.tag == "EndPoint")
        {
            GameObject desObj1 = GameObject.FindGameObjectWithTag("Oppo1");
            GameObject desObj2 = GameObject.FindGameObjectWithTag("Oppo2");

            Destroy(desObj1);
            Destroy(desObj2);

            // Integer Random.Range excludes its upper bound, so this always picks FireWorks[1].
            Instantiate(FireWorks[UnityEngine.Random.Range(1, 2)], obj.transform.position, obj.transform.rotation);
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<BikeCamera>().enabled = false;
            Camera.SetActive(true);
            
            // The delay is in scaled time, so it lasts longer if a hit has slowed time to 0.3.
            Invoke("LevleComplete", 6);

        }
       
        // Opponents and obstacles all trigger the same crash response.
        if (obj.gameObject.tag == "Oppo1" || obj.gameObject.tag == "Oppo2" || obj.gameObject.tag == "Hit")
        {
            // Enabled only for the shake; CanvasActivate disables it again.
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraShake>().enabled = true;
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraShake>().ShakeCamera(10f, 0.05f);
            bikeScript.speed = 0;
            bikeScript.accelFwd = 0;
            // Invoke counts scaled time, so the 1-second delay below lasts about 3.3 real seconds.
            Time.timeScale = 0.3f;
            Canvas.SetActive(false);
            Invoke("CanvasActivate", 1f);
            

        }
    }
   public void CanvasActivate()
    {
        Canvas.SetActive(true);
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraShake>().enabled = false;
        // Returns time to normal speed.
        Time.timeScale = 1;
    }
}
