using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class AdsTests : GameTest
{
	/// <summary>
	/// Calls the waterfall until it shows nothing, emptying each network once it has shown.
	/// </summary>
	List<string> Order(Action waterfall)
	{
		List<string> shown = new List<string>();
		TakeLog();
		for (waterfall(); TakeLog().Trim() is string ad && ad != ""; waterfall())
		{
			shown.Add(ad.Replace(" interstitial shown", ""));
			Networks.First(network => network.Ready && ad.StartsWith(NameOf(network))).NoFill = true;
		}
		return shown;
	}

	static string NameOf(AdNetwork network)
	{
		return new[] { "Unity Ads", "Heyzap", "AdMob", "AppLovin", "StartApp" }[Array.IndexOf(Networks, network)];
	}

	[Fact]
	public void WaterfallsShowTheFirstReadyInterstitialInTheirNamesOrder()
	{
		Open();
		AdsManager ads = AdsManager.Instance;
		Assert.Equal(new[] { "Unity Ads", "Heyzap", "AdMob", "AppLovin", "StartApp" }, Order(ads.PauseAd_Unity_Heyzapp_admob_applovin_Startapp));
		foreach (AdNetwork network in Networks)
			network.NoFill = false;
		Assert.Equal(new[] { "Unity Ads", "AdMob", "AppLovin", "StartApp" }, Order(ads.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial));
		foreach (AdNetwork network in Networks)
			network.NoFill = false;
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
		Play("GameMenu Levelselection 1", "GamePlay Home");
		Assert.Same(first, AdsManager.Instance);
	}
}
