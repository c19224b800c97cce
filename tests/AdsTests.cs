/*
 * Checks the waterfall order of AdsManager, that it shows nothing while removeads is 1, and that
 * one instance survives scene loads.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class AdsTests : GameTest
{
	/// <summary>
	/// Kept in the same order as Networks, since Order maps a logged name to a network by its index
	/// here.
	/// </summary>
	static readonly string[] Names = { "Unity Ads", "Heyzap", "AdMob", "AppLovin", "StartApp" };

	/// <summary>
	/// Calls the waterfall until it shows nothing, emptying each network once it has shown.
	/// </summary>
	List<string> Order(Action waterfall)
	{
		foreach (AdNetwork network in Networks)
			network.NoFill = false;
		List<string> shown = new List<string>();
		TakeLog();
		// Each pass strips the suffix from the logged line and marks that network empty; once all
		// five are empty, StartApp shows nothing either, the log is blank and the loop ends.
		for (waterfall(); TakeLog().Replace(" interstitial shown", "").Trim() is string ad && ad != ""; waterfall())
		{
			shown.Add(ad);
			Networks[Array.IndexOf(Names, ad)].NoFill = true;
		}
		return shown;
	}

	[Fact]
	public void WaterfallsShowTheFirstReadyInterstitialInTheirNamesOrder()
	{
		Open();
		AdsManager ads = AdsManager.Instance;
		Assert.Equal(new[] { "Unity Ads", "Heyzap", "AdMob", "AppLovin", "StartApp" }, Order(ads.PauseAd_Unity_Heyzapp_admob_applovin_Startapp));
		Assert.Equal(new[] { "Unity Ads", "AdMob", "AppLovin", "StartApp" }, Order(ads.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial));
		Assert.Equal(new[] { "Heyzap", "AdMob", "Unity Ads", "AppLovin", "StartApp" }, Order(ads.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp));
	}

	[Fact]
	public void NothingIsShownWhileAdsAreRemoved()
	{
		Open(("removeads", 1));
		Play("GameMenu Buttons play", "GameMenu Buttons Quit", "GameMenu Levelselection 1", "wait 3.5", "GamePlay Pause");
		Assert.DoesNotContain("shown", TakeLog());
	}

	[Fact]
	public void OneAdsManagerLastsAcrossSceneLoads()
	{
		Open();
		AdsManager first = AdsManager.Instance;
		// Going to gameplay and home again loads twice, and the holder marked DontDestroyOnLoad is
		// not among the roots each load removes.
		Play("GameMenu Levelselection 1", "GamePlay Home");
		Assert.Same(first, AdsManager.Instance);
	}
}
