/*
 * Drives a bike game's main menu: it restores saved state on start, swaps UI panels on button
 * presses and the Escape key, and finally loads the gameplay scene. The static fields VN, Cycle,
 * Level, TotalScore and the flags keep their values across scene loads. Swipe buttons change VN,
 * and VehicleSelection, run every frame from Update, shows the matching bike. Most menu buttons
 * show the Loading panel, ask AdsManager for an ad and then, three seconds later through Invoke,
 * call a private method that hides Loading and shows the next panel. Bike purchases spend the
 * saved "totalScore" and store an unlock value per bike in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameMenu : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so Instance returns null until a GameMenu has woken, and the last one to wake
	/// wins.
	/// </summary>
	private static GameMenu instance;
	public GameObject RewardedBtn;
	/// <summary>
	/// Static and set from outside this class; Update copies it onto RewardedBtn every frame.
	/// </summary>
	public static bool rwd_Video_bool;
	public GameObject BgPanel, MenuPenal, ModeSelection, ExitPenal, Loading, CycleSelection, inapp, AdsRemoveBtn, Stadiumlevels, CityLevels, Score, inapbtn;
	/// <summary>
	/// Level is set by Levelselection and Cycle by the Cycle* buttons, both before or during the
	/// move to the GamePlay scene.
	/// </summary>
	public static int Level = 1, Cycle = 1;
	public static string LevelName;
	/// <summary>
	/// Starts at -1, which no VN value matches, so the first VehicleSelection call always draws a
	/// bike.
	/// </summary>
	int drawnVN = -1;

	public GameObject musicOn, musicOff;
	public static bool IsMusicOn;
	public GameObject ErrorPanel;

	int camPosInt;
	bool isCamPos;
	public GameObject[] vehicles;
	public GameObject[] vehiclesnNavBtn;
	/// <summary>
	/// 1-based index of the bike being viewed; Start resets it to 1 and Vehicleselection moves it
	/// by one per swipe.
	/// </summary>
	public static int VN;
	/// <summary>
	/// vehiclelock[i] and CycleStart[i] cover the same bike for i from 0 to 3: one shows the lock,
	/// the other the start button.
	/// </summary>
	public GameObject[] vehiclelock;
	public static int TotalScore;
	public Text GameScore1;
	public static bool reward;
	public GameObject[] performance;

	/// <summary>
	/// Static flag raised from outside; Update then keeps ErrorPanel open until the "Close" button
	/// clears it.
	/// </summary>
	public static bool NetError;

	public GameObject[] CycleStart;

	public static GameMenu Instance
	{
		get
		{
			return instance;
		}
	}

	void Awake()
	{
		instance = this;

	}


	// Use this for initialization
	void Start()
	{
		Time.timeScale = 1;
		// GetInt returns 0 when the key was never saved, so a new player starts with a score of 0.
		TotalScore = PlayerPrefs.GetInt("totalScore");
		// At 0 the label is not written and keeps the text set in the scene.
		if (TotalScore > 0)
		{
			GameScore1.text = PlayerPrefs.GetInt("totalScore").ToString();
		}
		VN = 1;

		// Each bike counts as unlocked once its key reaches the value that CycleUnlock writes: 2
		// for blue, 3 green, 4 white, 5 orange. A missing key reads 0, so every bike but the first
		// starts locked.
		if (PlayerPrefs.GetInt("Bluecycle", 0) >= 2)
		{  // unlocked
			vehiclelock[0].SetActive(false);
		}
		else
		{  // not unlocked
			CycleStart[0].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Greencycle", 0) >= 3)
		{  // unlocked
			vehiclelock[1].SetActive(false);
		}
		else
		{  // not unlocked
			CycleStart[1].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Whitecycle", 0) >= 4)
		{  // unlocked
			vehiclelock[2].SetActive(false);
		}
		else
		{  // not unlocked
			CycleStart[2].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Orangecycle", 0) >= 5)
		{  // unlocked
			vehiclelock[3].SetActive(false);
		}
		else
		{  // not unlocked
			CycleStart[3].SetActive(false);
		}

		Time.timeScale = 1;

		// The stored value 0 means music on, so a missing key turns music on; AudioListener.pause
		// mutes or restores all game audio.
		IsMusicOn = PlayerPrefs.GetInt("music") == 0;
		if (IsMusicOn)
		{
			musicOn.SetActive(true);
			musicOff.SetActive(false);
			AudioListener.pause = false;
		}
		else
		{
			musicOn.SetActive(false);
			musicOff.SetActive(true);
			AudioListener.pause = true;
		}


		// GamePlay.isnext is set elsewhere before this scene loads; when it is true the menu opens
		// straight on ModeSelection and resets the flag so the next visit starts at the main menu.
		if (GamePlay.isnext == true)
		{

			AdsRemoveBtn.SetActive(false);
			MenuPenal.SetActive(false);
			CycleSelection.SetActive(false);
			ModeSelection.SetActive(true);
			ExitPenal.SetActive(false);
			GamePlay.isnext = false;
			AdsManager.Instance.Nativealargedestroy();

		}

		else
		{
			AdsManager.Instance.nativeaddLarge();
		}


		AdsManager.Instance.ShowBannerAtTop();

	}
	/// <summary>
	/// Only changes VN; the bike on screen changes on the next Update through VehicleSelection.
	/// </summary>
	public void Vehicleselection(string btnname)
	{
		if (btnname == "SwipeRight")
		{
			VN++;
		}
		else if (btnname == "SwipeLeft")
		{
			VN--;
		}
	}
	public void Rewarded()
	{

	}
	/// <summary>
	/// Reads the saved score fresh, and if it covers the price, stores the bike's unlock value,
	/// swaps its lock for its start button and saves the reduced score. Example: with 3000 saved,
	/// "Buyblue" leaves 500 and sets Bluecycle to 2; with 2000 nothing changes. An unknown name
	/// does nothing.
	/// </summary>
	public void CycleUnlock(string btn)
	{
		// Reloaded so a score saved elsewhere since Start is counted before the price is checked.
		TotalScore = PlayerPrefs.GetInt("totalScore");
		if (btn == "Buyblue")
		{
			if (TotalScore >= 2500)
			{
				PlayerPrefs.SetInt("Bluecycle", 2);
				vehiclelock[0].SetActive(false);
				CycleStart[0].SetActive(true);
				TotalScore -= 2500;
				PlayerPrefs.SetInt("totalScore", TotalScore);
				GameScore1.text = PlayerPrefs.GetInt("totalScore").ToString();
			}
		}
		if (btn == "Buygreen")
		{
			if (TotalScore >= 5000)
			{
				PlayerPrefs.SetInt("Greencycle", 3);
				vehiclelock[1].SetActive(false);
				CycleStart[1].SetActive(true);
				TotalScore -= 5000;
				PlayerPrefs.SetInt("totalScore", TotalScore);
				GameScore1.text = PlayerPrefs.GetInt("totalScore").ToString();
			}

		}
		if (btn == "Buywhite")
		{
			if (TotalScore >= 10000)
			{
				PlayerPrefs.SetInt("Whitecycle", 4);
				vehiclelock[2].SetActive(false);
				CycleStart[2].SetActive(true);
				TotalScore -= 10000;
				PlayerPrefs.SetInt("totalScore", TotalScore);
				GameScore1.text = PlayerPrefs.GetInt("totalScore").ToString();
			}

		}
		if (btn == "Buyorange")
		{
			if (TotalScore >= 20000)
			{
				PlayerPrefs.SetInt("Orangecycle", 5);
				vehiclelock[3].SetActive(false);
				CycleStart[3].SetActive(true);
				TotalScore -= 20000;
				PlayerPrefs.SetInt("totalScore", TotalScore);
				GameScore1.text = PlayerPrefs.GetInt("totalScore").ToString();
			}

		}

	}


	// Update is called once per frame
	void Update()
	{

		// Runs every frame, so the rewarded button follows rwd_Video_bool without an event.
		RewardedBtn.SetActive(rwd_Video_bool);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		VehicleSelection();
		// Each press moves one step through ModeSelection to MenuPenal, MenuPenal to ExitPenal
		// (with an ad) and ExitPenal back to MenuPenal; only the first active panel in this order
		// is acted on.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (ModeSelection.activeSelf == true)
			{
				MenuPenal.SetActive(true);
				AdsRemoveBtn.SetActive(true);
				ModeSelection.SetActive(false);
				ExitPenal.SetActive(false);
			}
			else if (MenuPenal.activeSelf == true)
			{
				MenuPenal.SetActive(false);
				AdsRemoveBtn.SetActive(false);
				ModeSelection.SetActive(false);
				ExitPenal.SetActive(true);
				AdsManager.Instance.ShowAppLovin();
			}
			else if (ExitPenal.activeSelf == true)
			{
				MenuPenal.SetActive(true);
				AdsRemoveBtn.SetActive(true);
				ModeSelection.SetActive(false);
				ExitPenal.SetActive(false);

			}
		}
		if (NetError == true)
		{
			ErrorPanel.SetActive(true);
		}
	}



	/// <summary>
	/// Level is stored in a static field first so it is still set once the GamePlay scene has
	/// loaded.
	/// </summary>
	public void Levelselection(int LevelNum)
	{
		Loading.SetActive(true);
		Level = LevelNum;
		Application.LoadLevel("GamePlay");
		AdsManager.Instance.ShowInterstitial();

	}

	/// <summary>
	/// Called by Invoke from the "play" button; it opens the bike picker and hides the main menu
	/// and its buttons.
	/// </summary>
	void Playloading()
	{
		Loading.SetActive(false);
		BgPanel.SetActive(false);
		AdsRemoveBtn.SetActive(false);
		MenuPenal.SetActive(false);
		CycleSelection.SetActive(true);
		inapp.SetActive(false);
		inapbtn.SetActive(false);
		ModeSelection.SetActive(false);
		ExitPenal.SetActive(false);
		AdsManager.Instance.Nativealargedestroy();
	}
	/// <summary>
	/// Called by Invoke from any Cycle* button; after a bike is picked it opens the mode selection
	/// panel.
	/// </summary>
	void CycleLoading()
	{
		Loading.SetActive(false);
		AdsRemoveBtn.SetActive(false);
		MenuPenal.SetActive(false);
		CycleSelection.SetActive(false);
		ModeSelection.SetActive(true);
		ExitPenal.SetActive(false);
		AdsManager.Instance.Nativealargedestroy();

	}

	/// <summary>
	/// Each name is tested in its own if, so the order of the blocks does not matter and an unknown
	/// name does nothing. Names passed to Invoke must match the private methods below exactly,
	/// since Invoke finds them by string.
	/// </summary>
	public void Buttons(string buttonName)
	{
		if (buttonName == "play")
		{
			Loading.SetActive(true);
			// The 3-second delay keeps Loading on screen while the interstitial ad is requested.
			Invoke("Playloading", 3f);
			AdsManager.Instance.ShowInterstitial();
		}
		if (buttonName == "Close")
		{
			NetError = false;
			ErrorPanel.SetActive(false);
		}

		if (buttonName == "CycleRed")
		{
			// Cycle values 1 to 5 follow the order red, blue, green, white, orange; each block
			// sets it in the same call as Invoke, so it is set before CycleLoading runs.
			Cycle = 1;
			Loading.SetActive(true);
			Invoke("CycleLoading", 3f);
			AdsManager.Instance.ShowInterstitial();
			AdsManager.Instance.nativeaddLarge();
		}
		if (buttonName == "CycleBlue")
		{
			Loading.SetActive(true);
			Invoke("CycleLoading", 3f);
			Cycle = 2;
			AdsManager.Instance.ShowInterstitial();
			AdsManager.Instance.nativeaddLarge();
		}
		if (buttonName == "CycleGreen")
		{
			Loading.SetActive(true);
			Invoke("CycleLoading", 3f);
			Cycle = 3;
			AdsManager.Instance.ShowInterstitial();
			AdsManager.Instance.nativeaddLarge();
		}
		if (buttonName == "CycleWhite")
		{
			Loading.SetActive(true);
			Invoke("CycleLoading", 3f);
			Cycle = 4;
			AdsManager.Instance.ShowInterstitial();
			AdsManager.Instance.nativeaddLarge();
		}
		if (buttonName == "CycleOrange")
		{
			Loading.SetActive(true);
			Invoke("CycleLoading", 3f);
			Cycle = 5;
			AdsManager.Instance.ShowInterstitial();
			AdsManager.Instance.nativeaddLarge();
		}

		if (buttonName == "rateus")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.citybicycle.sim");
		}
		if (buttonName == "GameIcon1")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.sim.modern.train.simulation");
		}
		if (buttonName == "GameIcon2")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.real.parking.testcar");
		}
		// Unlike "Quit", this leaves AdsRemoveBtn as it is and requests no ad.
		if (buttonName == "exit")
		{
			MenuPenal.SetActive(false);
			ModeSelection.SetActive(false);
			ExitPenal.SetActive(true);
		}
		if (buttonName == "yes")
		{
			Application.Quit();
		}
		if (buttonName == "no")
		{
			MenuPenal.SetActive(true);
			AdsRemoveBtn.SetActive(true);
			ModeSelection.SetActive(false);
			ExitPenal.SetActive(false);
		}
		// Reloads this menu scene, so Start runs again and restores the saved state.
		if (buttonName == "Home")
		{
			Loading.SetActive(true);
			Application.LoadLevel("GameMenu");

		}
		if (buttonName == "Quit")
		{
			MenuPenal.SetActive(false);
			AdsRemoveBtn.SetActive(false);
			ModeSelection.SetActive(false);
			ExitPenal.SetActive(true);
			AdsManager.Instance.ShowAppLovin();
		}

		if (buttonName == "StadiumLevels")
		{
			Loading.SetActive(true);
			Invoke("StadiumLoading", 3f);
			AdsManager.Instance.nativeaddLarge();
			AdsManager.Instance.ShowInterstitial();
		}

		if (buttonName == "CityLevels")
		{
			Loading.SetActive(true);
			Invoke("CityLoading", 3f);
			AdsManager.Instance.nativeaddLarge();
			AdsManager.Instance.ShowInterstitial();
		}
		if (buttonName == "back1")
		{
			Loading.SetActive(true);
			Invoke("back1Loading", 3f);
			AdsManager.Instance.nativeaddLarge();
			AdsManager.Instance.ShowInterstitial();
		}
		if (buttonName == "back2")
		{
			Loading.SetActive(true);
			Invoke("back2Loading", 3f);
			AdsManager.Instance.ShowInterstitial();
			AdsManager.Instance.nativeaddLarge();
		}
		if (buttonName == "back3")
		{
			Loading.SetActive(true);
			Invoke("back3Loading", 3f);
			AdsManager.Instance.nativeaddLarge();
			AdsManager.Instance.ShowInterstitial();

		}

		if (buttonName == "inapp")
		{
			Loading.SetActive(true);
			Invoke("InappLoading", 3f);
			AdsManager.Instance.ShowInterstitial();
			AdsManager.Instance.nativeaddLarge();
		}

		// Flips the state, then saves 0 for on or 1 for off, the same encoding Start reads.
		if (buttonName == "music")
		{
			IsMusicOn = !IsMusicOn;
			if (IsMusicOn)
			{
				musicOn.SetActive(true);
				musicOff.SetActive(false);
				PlayerPrefs.SetInt("music", 0);
				AudioListener.pause = false;
			}
			else
			{
				musicOn.SetActive(false);
				musicOff.SetActive(true);
				PlayerPrefs.SetInt("music", 1);
				AudioListener.pause = true;
			}
		}
		else
		{
			if (buttonName == "cycleSelect")
			{

			}
		}
	}
	/// <summary>
	/// Panels change only if the main menu is still showing when the delay ends.
	/// </summary>
	void InappLoading()
	{
		if (MenuPenal.activeSelf == true)
		{
			Loading.SetActive(false);
			MenuPenal.SetActive(false);
			ModeSelection.SetActive(false);
			Stadiumlevels.SetActive(false);
			CityLevels.SetActive(false);
			inapp.SetActive(true);
			CycleSelection.SetActive(false);
			MenuPenal.SetActive(false);
			AdsRemoveBtn.SetActive(false);
			ExitPenal.SetActive(false);
		}
		AdsManager.Instance.Nativealargedestroy();
	}
	/// <summary>
	/// Leads back from either level list to mode selection, and only if one of those lists is still
	/// open.
	/// </summary>
	void back3Loading()
	{
		if (Stadiumlevels.activeSelf == true || CityLevels.activeSelf == true)
		{
			Loading.SetActive(false);
			ModeSelection.SetActive(true);
			Stadiumlevels.SetActive(false);
			CityLevels.SetActive(false);
			CycleSelection.SetActive(false);
			MenuPenal.SetActive(false);
			AdsRemoveBtn.SetActive(false);
			ModeSelection.SetActive(true);
			ExitPenal.SetActive(false);
		}
		AdsManager.Instance.Nativealargedestroy();
	}
	/// <summary>
	/// Leads back from mode selection to the bike picker, and only if mode selection is still open.
	/// </summary>
	void back2Loading()
	{
		if (ModeSelection.activeSelf == true)
		{
			Loading.SetActive(false);
			CycleSelection.SetActive(true);
			MenuPenal.SetActive(false);
			AdsRemoveBtn.SetActive(false);
			inapbtn.SetActive(false);
			ModeSelection.SetActive(false);
			ExitPenal.SetActive(false);
		}
		AdsManager.Instance.Nativealargedestroy();
	}
	/// <summary>
	/// Leads back from the bike picker or the shop to the main menu and shows the main background
	/// and shop button again.
	/// </summary>
	void back1Loading()
	{
		if (CycleSelection.activeSelf == true || inapp.activeSelf == true)
		{
			Loading.SetActive(false);
			BgPanel.SetActive(true);
			MenuPenal.SetActive(true);
			AdsRemoveBtn.SetActive(true);
			CycleSelection.SetActive(false);
			inapp.SetActive(false);
			inapbtn.SetActive(true);
			ModeSelection.SetActive(false);
			ExitPenal.SetActive(false);

		}
	}
	/// <summary>
	/// Opens the stadium level list; a level there then reaches Levelselection.
	/// </summary>
	void StadiumLoading()
	{
		Loading.SetActive(false);
		AdsRemoveBtn.SetActive(false);
		MenuPenal.SetActive(false);
		CycleSelection.SetActive(false);
		ModeSelection.SetActive(false);
		Stadiumlevels.SetActive(true);

	}
	/// <summary>
	/// Opens the city level list, in the same way as StadiumLoading.
	/// </summary>
	void CityLoading()
	{
		Loading.SetActive(false);
		AdsRemoveBtn.SetActive(false);
		MenuPenal.SetActive(false);
		CycleSelection.SetActive(false);
		ModeSelection.SetActive(false);
		CityLevels.SetActive(true);

	}

	public void MoreGame()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
	}


	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.superherocycle.ridinggame ");
	}
	/// <summary>
	/// Shows the bike whose 1-based index is VN and its matching performance panel. drawnVN holds the
	/// last index drawn, so the panel is only redrawn when VN changes, not on every frame. The
	/// vehicles and performance arrays need five entries, index 0 to 4. At VN 1 only the right
	/// arrow (vehiclesnNavBtn[1]) is shown, at VN 5 only the left arrow (vehiclesnNavBtn[0]), and
	/// any VN outside 1 to 5 leaves the previous bike showing.
	/// </summary>
	void VehicleSelection()
	{
		if (VN == 1 && VN != drawnVN)
		{
			vehicles[0].SetActive(true);
			vehicles[1].SetActive(false);
			vehicles[2].SetActive(false);
			vehicles[3].SetActive(false);
			vehicles[4].SetActive(false);

			performance[0].SetActive(true);
			performance[1].SetActive(false);
			performance[2].SetActive(false);
			performance[3].SetActive(false);
			performance[4].SetActive(false);
			drawnVN = VN;


			vehiclesnNavBtn[1].SetActive(true);
			vehiclesnNavBtn[0].SetActive(false);
		}
		else if (VN == 2 && VN != drawnVN)
		{
			vehicles[0].SetActive(false);
			vehicles[1].SetActive(true);
			vehicles[2].SetActive(false);
			vehicles[3].SetActive(false);
			vehicles[4].SetActive(false);
			performance[0].SetActive(false);
			performance[1].SetActive(true);
			performance[2].SetActive(false);
			performance[3].SetActive(false);
			performance[4].SetActive(false);
			drawnVN = VN;
			vehiclesnNavBtn[1].SetActive(true);
			vehiclesnNavBtn[0].SetActive(true);

		}
		else if (VN == 3 && VN != drawnVN)
		{
			vehicles[0].SetActive(false);
			vehicles[1].SetActive(false);
			vehicles[2].SetActive(true);
			vehicles[3].SetActive(false);
			vehicles[4].SetActive(false);
			performance[0].SetActive(false);
			performance[1].SetActive(false);
			performance[2].SetActive(true);
			performance[3].SetActive(false);
			performance[4].SetActive(false);
			drawnVN = VN;
			vehiclesnNavBtn[1].SetActive(true);
			vehiclesnNavBtn[0].SetActive(true);

		}
		else if (VN == 4 && VN != drawnVN)
		{
			vehicles[0].SetActive(false);
			vehicles[1].SetActive(false);
			vehicles[2].SetActive(false);
			vehicles[3].SetActive(true);
			vehicles[4].SetActive(false);
			performance[0].SetActive(false);
			performance[1].SetActive(false);
			performance[2].SetActive(false);
			performance[3].SetActive(true);
			performance[4].SetActive(false);
			drawnVN = VN;
			vehiclesnNavBtn[1].SetActive(true);
			vehiclesnNavBtn[0].SetActive(true);

		}
		else if (VN == 5 && VN != drawnVN)
		{
			vehicles[0].SetActive(false);
			vehicles[1].SetActive(false);
			vehicles[2].SetActive(false);
			vehicles[3].SetActive(false);
			vehicles[4].SetActive(true);

			performance[0].SetActive(false);
			performance[1].SetActive(false);
			performance[2].SetActive(false);
			performance[3].SetActive(false);
			performance[4].SetActive(true);

			drawnVN = VN;
			vehiclesnNavBtn[1].SetActive(false);
			vehiclesnNavBtn[0].SetActive(true);
		}
	}
}
