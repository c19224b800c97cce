/*
 * Tests for the bike-race example's menu scene. Each test opens the menu from the fresh engine
 * that GameTest sets up, sometimes with saved prefs first, and then drives it with text commands:
 * button presses, swipes, key presses and waits. Checks read which objects are active, what
 * PlayerPrefs hold, and which lines were logged. Log-based checks call TakeLog once beforehand to
 * clear earlier output, so only the ads from the step under test are matched. Timed screen changes
 * are advanced with "wait" commands.
 */
using System.Collections.Generic;
using System.Linq;
using StartApp;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void OpeningTheMenuShowsSavedPointsBikesMusicAndAds()
	{
		// A music pref of 1 means the menu opens muted: the musicOff icon shows and the
		// AudioListener is paused.
		Open(("totalScore", 3000), ("Bluecycle", 2), ("music", 1));
		GameMenu menu = GameMenu.Instance;
		Assert.Equal("3000", menu.GameScore1.text);
		Assert.False(menu.vehiclelock[0].activeSelf);
		Assert.True(menu.CycleStart[0].activeSelf);
		Assert.True(menu.vehiclelock[1].activeSelf);
		Assert.False(menu.CycleStart[1].activeSelf);
		Assert.True(On("musicOff"));
		Assert.False(On("musicOn"));
		Assert.True(AudioListener.pause);
		Assert.True(On("MenuPenal"));
		string log = TakeLog();
		Assert.Contains("AdMob banner shown at Top", log);
		Assert.Contains("Large native ad shown", log);
	}

	[Fact]
	public void MusicButtonFlipsSoundIconsAndSave()
	{
		Open();
		// Each press toggles the music pref between 1 (paused) and 0 (playing) and swaps the two
		// icons.
		Play("GameMenu Buttons music");
		Assert.True(On("musicOff"));
		Assert.False(On("musicOn"));
		Assert.True(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Play("GameMenu Buttons music");
		Assert.True(On("musicOn"));
		Assert.False(AudioListener.pause);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
	}

	[Fact]
	public void CarouselShowsTheBikeItsPanelAndArrowsAtVN()
	{
		Open();
		GameMenu menu = GameMenu.Instance;
		// The carousel starts on vehicles[0], so one swipe right moves it to index 1 with both
		// arrows on.
		Play("GameMenu Vehicleselection SwipeRight");
		Assert.True(menu.vehicles[1].activeSelf);
		Assert.False(menu.vehicles[0].activeSelf);
		Assert.True(menu.performance[1].activeSelf);
		Assert.True(menu.vehiclesnNavBtn[0].activeSelf && menu.vehiclesnNavBtn[1].activeSelf);
		// Three more swipes reach index 4, the last bike, so the right arrow (vehiclesnNavBtn[1])
		// hides. One swipe left brings it back.
		Play("GameMenu Vehicleselection SwipeRight", "GameMenu Vehicleselection SwipeRight", "GameMenu Vehicleselection SwipeRight");
		Assert.True(menu.vehicles[4].activeSelf);
		Assert.False(menu.vehiclesnNavBtn[1].activeSelf);
		Play("GameMenu Vehicleselection SwipeLeft");
		Assert.True(menu.vehicles[3].activeSelf);
		Assert.False(menu.vehicles[4].activeSelf);
		Assert.True(menu.vehiclesnNavBtn[1].activeSelf);
	}

	[Fact]
	public void BuyingABikeSpendsSavedPointsAndShortPointsChangeNothing()
	{
		Open(("totalScore", 12000));
		GameMenu menu = GameMenu.Instance;
		// Worked case: the white bike takes 12000 down to 2000, so the saved total, the score text
		// and the lock for index 2 all change together.
		Play("GameMenu CycleUnlock Buywhite");
		Assert.Equal(2000, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(4, PlayerPrefs.GetInt("Whitecycle"));
		Assert.Equal("2000", menu.GameScore1.text);
		Assert.False(menu.vehiclelock[2].activeSelf);
		Assert.True(menu.CycleStart[2].activeSelf);
		// With only 2000 points left, the orange bike can't be bought. Its pref stays 0 and its
		// lock stays on.
		Play("GameMenu CycleUnlock Buyorange");
		Assert.Equal(2000, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("Orangecycle"));
		Assert.True(menu.vehiclelock[3].activeSelf);
	}

	[Fact]
	public void ChoosingABikeSetsCycleThenModeSelection3SecondsLater()
	{
		Open();
		Play("GameMenu Buttons CycleGreen");
		Assert.Equal(3, GameMenu.Cycle);
		Assert.True(On("Loading"));
		// Loading takes three seconds. After 2.9 seconds ModeSelection is still hidden, and the
		// extra 0.1 seconds reaches 3.0.
		Play("wait 2.9");
		Assert.False(On("ModeSelection"));
		Play("wait 0.1");
		Assert.True(On("ModeSelection"));
		Assert.False(On("Loading"));
	}

	[Fact]
	public void MenuScreensOpenAfterTheirLoading()
	{
		Open();
		(string button, string screen)[] steps = { ("play", "CycleSelection"), ("back1", "MenuPenal"), ("inapp", "inapp"), ("back1", "MenuPenal"),
			("StadiumLevels", "Stadiumlevels"), ("back3", "ModeSelection"), ("CityLevels", "CityLevels"), ("back3", "ModeSelection"), ("back2", "CycleSelection") };
		foreach ((string button, string screen) in steps)
		{
			Play("GameMenu Buttons " + button, "wait 3");
			Assert.True(On(screen), button);
			Assert.False(On("Loading"), button);
		}
	}

	[Fact]
	public void DelayedScreenChangeWaitsOnThePanelItLeaves()
	{
		Open();
		// Exit is pressed while the in-app screen's 3-second load is still pending. After the
		// wait, inapp must not appear over the exit panel.
		Play("GameMenu Buttons inapp", "GameMenu Buttons exit", "wait 3");
		Assert.False(On("inapp"));
		Assert.True(On("ExitPenal"));
	}

	[Fact]
	public void ExitErrorHomeAndQuitButtons()
	{
		Open();
		Play("GameMenu Buttons exit");
		Assert.True(On("ExitPenal"));
		Assert.False(On("MenuPenal"));
		Play("GameMenu Buttons no");
		Assert.True(On("MenuPenal"));
		Assert.False(On("ExitPenal"));
		// Clears the log so the next check sees only the Quit button's ad.
		TakeLog();
		Play("GameMenu Buttons Quit");
		Assert.True(On("ExitPenal"));
		Assert.Contains("AppLovin interstitial shown", TakeLog());
		// The error flag is set directly. A 0.1-second wait is enough for the menu to notice it
		// and show ErrorPanel.
		GameMenu.NetError = true;
		Play("wait 0.1");
		Assert.True(On("ErrorPanel"));
		Play("GameMenu Buttons Close");
		Assert.False(On("ErrorPanel"));
		GameMenu before = GameMenu.Instance;
		// Home reloads the scene, so a new GameMenu instance replaces the old one.
		Play("GameMenu Buttons Home");
		Assert.NotSame(before, GameMenu.Instance);
		Assert.True(On("MenuPenal"));
		Assert.False(Engine.quit);
		Play("GameMenu Buttons yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void BackKeyWalksModeSelectionMenuAndExitConfirm()
	{
		Open();
		Play("GameMenu Buttons CycleRed", "wait 3", "key Escape");
		Assert.True(On("MenuPenal"));
		Assert.False(On("ModeSelection"));
		TakeLog();
		Play("key Escape");
		Assert.True(On("ExitPenal"));
		Assert.Contains("AppLovin interstitial shown", TakeLog());
		Play("key Escape");
		Assert.True(On("MenuPenal"));
		Assert.False(On("ExitPenal"));
	}

	[Fact]
	public void StoreLinksOpenFiveStorePages()
	{
		Open();
		Play("GameMenu Buttons rateus", "GameMenu Buttons GameIcon1", "GameMenu Buttons GameIcon2", "GameMenu MoreGame", "GameMenu RateUs");
		// Only Play Store lines are kept. Distinct requires the five presses to open five
		// different pages.
		IEnumerable<string> links = TakeLog().Split('\n').Where(line => line.StartsWith("OpenURL https://play.google.com/store/apps/"));
		Assert.Equal(5, links.Distinct().Count());
	}

	[Fact]
	public void LevelListLiftsLocksWhoseKeyReachedTheirLevel()
	{
		// LevelLock11 holds 10, short of its level, so locks[9] stays on. LevelLock10 at 10 lifts
		// locks[8]. locks[3] has no key and stays locked.
		Open(("LevelLock2", 2), ("LevelLock3", 3), ("CityMode", 2), ("LevelLock10", 10), ("LevelLock11", 10));
		List<GameObject> locks = Script<LevelSelection>("LevelSelection").LevelsToUnlock;
		Assert.False(locks[0].activeSelf);
		Assert.False(locks[1].activeSelf);
		Assert.False(locks[2].activeSelf);
		Assert.True(locks[3].activeSelf);
		Assert.False(locks[8].activeSelf);
		Assert.True(locks[9].activeSelf);
	}

	[Fact]
	public void ChoosingALevelLoadsGamePlayWithAnInterstitial()
	{
		Open();
		// Picking level 3 loads scene 1 and records the level in GameMenu.Level.
		Play("GameMenu Levelselection 3");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(3, GameMenu.Level);
		Assert.True(On("Start3"));
		Assert.Contains("AdMob interstitial shown", TakeLog());
	}

	[Fact]
	public void BackKeyUpShowsStartAppExitAdElseQuits()
	{
		Open();
		Play("key Escape");
		Assert.Contains("StartApp exit ad shown", TakeLog());
		Assert.False(Engine.quit);
		// When StartApp has no ad to fill, the same back key quits instead.
		StartAppWrapper.Network.NoFill = true;
		Play("key Escape");
		Assert.True(Engine.quit);
	}
}
