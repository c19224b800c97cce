/*
 * Runs one race: Start sets the time limit from GameMenu.Level and shows the Cycle object picked
 * in GameMenu.Cycle. Update then counts three seconds down, enables the two opponents' hoMove
 * components and the HUD at GO, and counts the race time down to the time-up panel. The public
 * methods switch between the pause, complete and fail panels and use Time.timeScale to freeze or
 * resume play; the rest load scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
/// <summary>
/// Static, so it survives the scene load in Next; Next sets it true and Start clears it again.
/// </summary>
public  static bool isnext=false;
public GameObject GamePause;
public GameObject GameFailed;
public GameObject GameFailed1;
public GameObject GameComplete;
public GameObject HUD;
public GameObject TimeupFail;
public GameObject controller;
/// <summary>
/// Seconds of pre-race countdown; the race starts once it drops below zero.
/// </summary>
float countdown=3f;
/// <summary>
/// True on each frame of the GO second, then cleared after the race start has run, so that start
/// runs only once.
/// </summary>
public bool go;
public static int Level;
bool ispause;
float timer;
public Text text;
public Text text2;
public GameObject CycleRed;
public GameObject CycleBlue;
public GameObject CycleGreen;
public GameObject CycleWhite;
public GameObject CycleOrange;

	// Use this for initialization
	void Start ()
	{
        Time.timeScale = 1f;
        // Time limits grow with level: 30 s for levels 1–4, 40 for 5–6, 50 for 7–8, 80 for 9–10,
        // 90 for 11–14 and 100 for 15–16. A level outside 1–16 leaves timer at 0, so time runs out
        // right after the countdown.
        if (GameMenu.Level == 1)
        {
            timer = 30;
        }
        else if (GameMenu.Level == 2)
        {
            timer = 30;
        }
        else if (GameMenu.Level == 3)
        {
            timer = 30;
        }
        else if (GameMenu.Level == 4)
        {
            timer = 30;
        }
        else if (GameMenu.Level == 5)
        {
            timer = 40;
        }
        else if (GameMenu.Level == 6)
        {
            timer = 40;
        }
        else if (GameMenu.Level == 7)
        {
            timer = 50;
        }
        else if (GameMenu.Level == 8)
        {
            timer = 50;
        }else if (GameMenu.Level == 9)
        {
            timer = 80;
        }else if (GameMenu.Level == 10)
        {
            timer = 80;
        }else if (GameMenu.Level == 11)
        {
            timer = 90;
        }
        else if (GameMenu.Level == 12)
        {
            timer = 90;
        }else if (GameMenu.Level == 13)
        {
            timer = 90;
        }
        else if (GameMenu.Level == 14)
        {
            timer = 90;
        }
        else if (GameMenu.Level == 15)
        {
            timer = 100;
        }
        else if (GameMenu.Level == 16)
        {
            timer = 100;
        }
        isnext = false;
      countdown = 3f;

		Time.timeScale = 1f;
		HUD.SetActive (false);

        // For GameMenu.Cycle values 1–5, exactly one of the five Cycle objects is left active; any
        // other value leaves them as the scene has them.
        if (GameMenu.Cycle == 1) {
			CycleRed.SetActive (true);
			CycleBlue.SetActive (false);
			CycleGreen.SetActive (false);
			CycleWhite.SetActive (false);
			CycleOrange.SetActive (false);
		} else if (GameMenu.Cycle == 2) {
			CycleRed.SetActive (false);
			CycleBlue.SetActive (true);
			CycleGreen.SetActive (false);
			CycleWhite.SetActive (false);
			CycleOrange.SetActive (false);
		} 
		else if (GameMenu.Cycle == 3) {
			CycleRed.SetActive (false);
			CycleBlue.SetActive (false);
			CycleGreen.SetActive (true);
			CycleWhite.SetActive (false);
			CycleOrange.SetActive (false);
		}
		else if (GameMenu.Cycle == 4) {
			CycleRed.SetActive (false);
			CycleBlue.SetActive (false);
			CycleGreen.SetActive (false);
			CycleWhite.SetActive (true);
			CycleOrange.SetActive (false);
		}
		else if (GameMenu.Cycle == 5) {
			CycleRed.SetActive (false);
			CycleBlue.SetActive (false);
			CycleGreen.SetActive (false);
			CycleWhite.SetActive (false);
			CycleOrange.SetActive (true);
		}

		AdsManager.Instance.HideBanner ();
		AdsManager.Instance.Nativealargedestroy ();

	}
	
	// Update is called once per frame
	void Update ()
	{
	
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Escape toggles pause, but does not pause over a result panel; the second check needs
		// ispause already set, so one press does only one of the two.
		if (Input.GetKeyDown (KeyCode.Escape) && !ispause && !GameComplete.activeSelf && !GameFailed.activeSelf && !GameFailed1.activeSelf && !TimeupFail.activeSelf) {
			Pause ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && ispause) {
			Resume ();
		}



		// With countdown starting at 3, ToString("F0") rounds, so 2.6 shows "3" and 1.2 shows "1";
		// the last second shows GO. While Time.timeScale is 0, deltaTime is 0 and the countdown
		// halts.
		if (countdown>=1f) {
			
			countdown -= Time.deltaTime;
			text2.text = countdown.ToString ("F0");

		}
		else if(countdown>=0f && countdown<1f){

			
			countdown -= Time.deltaTime;
			text2.text = "GO";
			go = true;
		}
		else{

			if (go) {

              
                // Both tagged opponents must exist and have a parent carrying hoMove, or this
                // throws; enabling hoMove lets them move.
                GameObject Op1 = GameObject.FindGameObjectWithTag("Opponent1");
                GameObject Op2 = GameObject.FindGameObjectWithTag("Opponent2");
                Op1.transform.parent.GetComponent<hoMove>().enabled = true;
                Op2.transform.parent.GetComponent<hoMove>().enabled = true;
                HUD.SetActive(true);
                text2.gameObject.SetActive(false);

                go = false;
			}

			// Once timer goes negative this block stops running, so TimesUp is scheduled on the
			// frame timer crosses zero.
			if (timer >= 0f) {

				timer -= Time.deltaTime;
				text.text = timer.ToString ("F0");
				if (timer <= 0f) {
					Invoke ("TimesUp", 0.75f);
				}
			} 
		}

	}

	public void pausenew(){
		controller.SetActive (false);
		HUD.SetActive (false);
		GamePause.SetActive (true);
		ispause = true;
		// Freezes the countdown and race timer, since both step by Time.deltaTime.
		Time.timeScale = 0f;
	}

	public void Pause ()
	{
		controller.SetActive (false);
		HUD.SetActive (false);
		GamePause.SetActive (true);
		ispause = true;
		Time.timeScale = 0f;

		//ADS
		AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowBannerAtTop ();


	}

	/// <summary>
	/// Reloading the current scene runs Start again, which resets timer, countdown and panels.
	/// </summary>
	public void Restart ()
	{
		HUD.SetActive (true);
		controller.SetActive (true);
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevel);
		AudioListener.pause = false;

		// ads
		AdsManager.Instance.HideBanner ();
		AdsManager.Instance.Nativealargedestroy ();
	}

	public void Resume ()
	{
		controller.SetActive (true);
		Time.timeScale = 1f;
		ispause = false;
		HUD.SetActive (true);
		GamePause.SetActive (false);
		AudioListener.pause = false;

		// ads
		AdsManager.Instance.HideBanner ();
		AdsManager.Instance.Nativealargedestroy ();
	}

	public void Home ()
	{
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Sets the static isnext, then loads the build scene one index below the current one;
	/// timeScale is reset because the result panels set it to 0.
	/// </summary>
	public void Next ()
	{
		isnext = true;
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	public void GameCompletePanel ()
	{
		HUD.SetActive (false);
		GameComplete.SetActive (true);
		GameFailed.SetActive (false);
		Time.timeScale = 0f;

		//ADS
		AdsManager.Instance.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial ();

		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowBannerAtTop ();

	}

	public void GameFailPanel ()
	{
		HUD.SetActive (false);
		GameComplete.SetActive (false);
		GamePause.SetActive (false);
		GameFailed.SetActive (true);
		Time.timeScale = 0f;

		//ADS
		AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp ();

		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowBannerAtTop ();
	}

	/// <summary>
	/// Reached from Update through Invoke after 0.75 s; unlike the other fail panels it leaves
	/// Time.timeScale at 1.
	/// </summary>
	public void TimesUp(){
		if (!TimeupFail.activeSelf) {
			Invoke("failads",0.2f);
			HUD.SetActive (false);
			TimeupFail.SetActive (true);
			//ADS
			AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp ();

			AdsManager.Instance.nativeaddLarge ();
			AdsManager.Instance.ShowBannerAtTop ();
		}
	
	}

	public void GameFailPanel1 ()
	{
		HUD.SetActive (false);
		GameFailed1.SetActive (true);
		Time.timeScale = 0f;

		//ADS
		AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp ();
		
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowBannerAtTop ();
	}

	public void GamePausePanel ()
	{
		HUD.SetActive (false);
		GamePause.SetActive (true);
	}

	/// <summary>
	/// Stores the level in GameMenu.Level, which Start and Level2Enable read once the GamePlay
	/// scene loads.
	/// </summary>
	public void LevelSelection (int LevelNum)
	{
		GameMenu.Level = LevelNum;
		Application.LoadLevel ("GamePlay");
	}
}
