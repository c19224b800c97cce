using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using GoogleMobileAds.Client;
using GoogleMobileAds.Common;
using Heyzap;
using StartApp;

/// <summary>
/// The one door to the ad networks. Instance makes it on first use, on its own object kept across
/// scene loads, and it starts the networks then. Nothing is shown while the saved "removeads" is
/// 1. Each waterfall shows the first ready interstitial in the order its name gives; StartApp,
/// last in all three, shows whatever it has.
/// </summary>
public class AdsManager : MonoBehaviour
{
	private static AdsManager instance;
	IBannerClient banner;
	IAdLoaderClient nativeLoader;
	CustomNativeEventArgs nativeAd;
	InterstitialAd admobInterstitial;

	public static AdsManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject holder = new GameObject("AdsManager");
				DontDestroyOnLoad(holder);
				instance = holder.AddComponent<AdsManager>();
			}
			return instance;
		}
	}

	void Awake()
	{
		Advertisement.Initialize("unity-game-id");
		HZInterstitialAd.Fetch();
		AppLovin.PreloadInterstitial();
		StartAppWrapper.loadAd();
		admobInterstitial = new InterstitialAd("admob-interstitial-id");
		admobInterstitial.LoadAd(new AdRequest());
		nativeLoader = new AdLoaderClient();
		nativeLoader.OnCustomNativeTemplateAdLoaded += (sender, args) =>
		{
			nativeAd = args;
			Debug.Log("Large native ad shown");
		};
	}

	bool AdsRemoved()
	{
		return PlayerPrefs.GetInt("removeads", 0) == 1;
	}

	public void ShowBannerAtTop()
	{
		if (AdsRemoved())
			return;
		if (banner == null)
		{
			banner = new BannerClient();
			banner.CreateBannerView("admob-banner-id", AdSize.Banner, AdPosition.Top);
			banner.LoadAd(new AdRequest());
		}
		banner.ShowBannerView();
	}

	public void HideBanner()
	{
		if (banner != null)
			banner.HideBannerView();
	}

	public void nativeaddLarge()
	{
		if (!AdsRemoved())
			nativeLoader.LoadAd(new AdRequest());
	}

	public void Nativealargedestroy()
	{
		if (nativeAd != null)
			Debug.Log("Large native ad dropped");
		nativeAd = null;
	}

	public void ShowInterstitial()
	{
		if (!AdsRemoved())
			AdMobAd();
	}

	public void ShowAppLovin()
	{
		if (!AdsRemoved())
			AppLovinAd();
	}

	public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp()
	{
		Waterfall(UnityAd, HeyzapAd, AdMobAd, AppLovinAd);
	}

	public void CompleteAd_Unity_Admob_Applovin_StartAppIntertitial()
	{
		Waterfall(UnityAd, AdMobAd, AppLovinAd);
	}

	public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp()
	{
		Waterfall(HeyzapAd, AdMobAd, UnityAd, AppLovinAd);
	}

	void Waterfall(params System.Func<bool>[] networks)
	{
		if (AdsRemoved())
			return;
		foreach (System.Func<bool> shown in networks)
		{
			if (shown())
				return;
		}
		StartAppWrapper.showAd();
	}

	bool UnityAd()
	{
		return Shown(Advertisement.IsReady(), Advertisement.Show);
	}

	bool HeyzapAd()
	{
		return Shown(HZInterstitialAd.IsAvailable(), HZInterstitialAd.Show);
	}

	bool AdMobAd()
	{
		return Shown(admobInterstitial.IsLoaded(), admobInterstitial.Show);
	}

	bool AppLovinAd()
	{
		return Shown(AppLovin.HasPreloadedInterstitial(), AppLovin.ShowInterstitial);
	}

	static bool Shown(bool ready, System.Action show)
	{
		if (ready)
			show();
		return ready;
	}
}
