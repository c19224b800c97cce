/*
 * Drives levels through Program's commands and checks the screens, time scale, saved prefs and ad
 * log that follow each step. Waits run 0.02 s frames and Invoke delays count scaled time, so
 * paired waits bracket each delayed step from both sides.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest
{
	[Fact]
	public void LevelSetUpPlacesThePlayerShowsTheBikeAndHidesAds()
	{
		Open();
		// White is the fourth colour, so WhiteBike shows; Start5 lies at x 5, which the player's
		// position must match.
		Play("GameMenu Buttons CycleWhite", "GameMenu Levelselection 5");
		Assert.True(On("Start5") && On("End5"));
		Assert.False(On("Start4") || On("End4"));
		Assert.Equal(GameObject.Find("Start5").transform.position, GameObject.Find("Player").transform.position);
		Assert.True(On("WhiteBike"));
		Assert.False(On("RedBike"));
		string log = TakeLog();
		Assert.Contains("AdMob banner hidden", log);
		Assert.Contains("Large native ad dropped", log);
		Play("wait 3.1");
		Assert.Equal("40", Says("Timer"));
	}

	[Fact]
	public void CountdownReleasesRivalsThenTimeRunsOutOnce()
	{
		Open();
		Play("GameMenu Levelselection 1");
		Assert.Equal("3", Says("Countdown"));
		// Timeline after the load frame: 3 at once, 2 after 1 s, 1 after 1.7 s, GO after 2.2 s,
		// and both rivals' hoMove on by 3.2 s.
		Play("wait 1");
		Assert.Equal("2", Says("Countdown"));
		Play("wait 0.7");
		Assert.Equal("1", Says("Countdown"));
		Play("wait 0.5");
		Assert.Equal("GO", Says("Countdown"));
		Assert.False(Script<hoMove>("Oppo1").enabled);
		Play("wait 1");
		Assert.True(Script<hoMove>("Oppo1").enabled && Script<hoMove>("Oppo2").enabled);
		Assert.True(On("HUD"));
		Assert.False(On("Countdown"));
		TakeLog();
		Play("wait 30");
		Assert.False(On("TimeupFail"));
		Play("wait 1");
		Assert.True(On("TimeupFail"));
		Assert.False(On("HUD"));
		Play("wait 3");
		// Heyzap comes first only in the fail waterfall, so a single match means the time-up
		// failure ran it once.
		Assert.Single(Regex.Matches(TakeLog(), "Heyzap interstitial shown"));
	}

	[Fact]
	public void PauseFreezesTheRaceAndBackKeyResumes()
	{
		Race(1);
		TakeLog();
		Play("GamePlay Pause");
		Assert.True(On("GamePause"));
		Assert.False(On("HUD") || On("controller"));
		// At time scale 0 each frame adds nothing to the clock, so the timer and any pending
		// Invoke stand still.
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("Unity Ads interstitial shown", TakeLog());
		UnityEngine.UI.Text timer = Script<GamePlay>("GamePlay").text;
		string shown = timer.text;
		Play("wait 2");
		Assert.Equal(shown, timer.text);
		Play("key Escape");
		Assert.False(On("GamePause"));
		Assert.True(On("HUD") && On("controller"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("AdMob banner hidden", TakeLog());
		// pausenew reaches the same pause screen without any ad.
		Play("GamePlay pausenew");
		Assert.True(On("GamePause"));
		Assert.Equal(0f, Time.timeScale);
		Assert.DoesNotContain("shown", TakeLog());
		Play("key Escape", "GamePlay GamePausePanel");
		Assert.True(On("GamePause"));
		Assert.False(On("HUD"));
	}

	[Fact]
	public void RestartHomeAndNextLeaveTheLevel()
	{
		Race(2);
		GamePlay before = Script<GamePlay>("GamePlay");
		Play("GamePlay Pause", "GamePlay Restart");
		// Restart reloads the scene, so a new GamePlay script stands on a new object.
		Assert.NotSame(before, Script<GamePlay>("GamePlay"));
		Assert.True(On("Start2"));
		Assert.Equal("3", Says("Countdown"));
		Assert.Equal(1f, Time.timeScale);
		Play("GamePlay Home");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(On("MenuPenal"));
		Play("GameMenu Levelselection 2", "GamePlay Next");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(On("ModeSelection"));
		Assert.False(On("MenuPenal"));
		Assert.False(GamePlay.isnext);
	}

	[Fact]
	public void LevelSelectionFromALevelReloadsAtThatLevel()
	{
		Race(2);
		Play("GamePlay LevelSelection 5", "wait 3.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(On("Start5"));
		Assert.Equal("40", Says("Timer"));
	}

	[Fact]
	public void ReachingTheEndWinsAndSavesPointsAndTheNextLevel()
	{
		Open(("totalScore", 120));
		// With the hit's own frame, the checks below fall about 5.92 s and 6.12 s after the hit,
		// so the panel comes between them.
		Play("GameMenu Levelselection 1", "wait 4", "hit Player EndPoint");
		Assert.False(On("Oppo1") || On("Oppo2"));
		Assert.True(On("FinishCamera"));
		Assert.True(On("FireWorks2(Clone)"));
		Assert.False(Script<BikeCamera>("MainCamera").enabled);
		TakeLog();
		Play("wait 5.9");
		Assert.False(On("GameComplete"));
		Play("wait 0.2");
		Assert.True(On("GameComplete"));
		// Winning level 1 adds 50 to the saved 120 and stores 2 under LevelLock2.
		Assert.Equal(170, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelLock2"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("Unity Ads interstitial shown", TakeLog());
		// With time stopped on the complete screen, two Escapes turn on neither the pause screen
		// nor the HUD.
		Play("key Escape", "key Escape");
		Assert.False(On("GamePause") || On("HUD"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void WinningLevel8OpensCityMode()
	{
		Open();
		Play("GameMenu Levelselection 8", "wait 4", "hit Player EndPoint", "wait 6.1");
		Assert.Equal(300, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("CityMode"));
		Play("GamePlay Home");
		// CityMode 2 leaves the menu's CityModeLock, entry 0 of LevelsToUnlock, off once the menu
		// is back.
		Assert.False(Script<LevelSelection>("LevelSelection").LevelsToUnlock[0].activeSelf);
	}

	[Fact]
	public void CrashShakesStopsAndSlowsForASecondOfGameTime()
	{
		Race(1);
		BikeControl bike = Script<BikeControl>("Player");
		CameraShake shake = Script<CameraShake>("MainCamera");
		bike.speed = 20;
		bike.accelFwd = 5;
		Play("hit Player Oppo1");
		Assert.True(shake.enabled);
		Assert.Equal(0f, bike.speed);
		Assert.Equal(0f, bike.accelFwd);
		Assert.Equal(0.3f, Time.timeScale);
		Assert.False(On("Canvas"));
		// At time scale 0.3 a 0.02 s frame adds 0.006 s, so 3.2 s of frames is 0.96 s of game
		// time, short of the second; 0.2 s more adds 0.06 s and passes it.
		Play("wait 3.2");
		Assert.False(On("Canvas"));
		Play("wait 0.2");
		Assert.True(On("Canvas"));
		Assert.False(shake.enabled);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Rival1FinishingFirstShowsTheFailPanelASecondLater()
	{
		Race(1);
		TakeLog();
		// At full time scale 0.9 s of waiting falls short of the one-second delay, and 0.2 s more
		// passes it.
		Play("hit Opponent1 EndPoint", "wait 0.9");
		Assert.False(On("GameFailed"));
		Play("wait 0.2");
		Assert.True(On("GameFailed"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("Heyzap interstitial shown", TakeLog());
	}

	[Fact]
	public void Rival2FinishingFirstFailsAndRemovesThePlayer()
	{
		Race(1);
		TakeLog();
		Play("hit Opponent2 EndPoint");
		Assert.True(On("GameFailed1"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
		Assert.Contains("Heyzap interstitial shown", TakeLog());
	}
}
