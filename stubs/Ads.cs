// Stand-ins for the ad SDKs, not their code: Unity Ads (UnityEngine.Advertisements), AdMob
// (the GoogleMobileAds.Api types that the first commit's interfaces name, a banner client and a
// native ad loader implementing those interfaces, an interstitial), Heyzap, AppLovin and StartApp.
// No ad server is reached: a network has an ad once it is started or loaded, unless the host sets
// its NoFill (the server has none to give), and it logs what it shows.
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// One network's interstitial.
/// </summary>
public class AdNetwork
{
	readonly string ad;
	bool loaded;
	public bool NoFill;

	public AdNetwork(string ad)
	{
		this.ad = ad;
	}

	public bool Ready
	{
		get { return loaded && !NoFill; }
	}

	public void Load()
	{
		loaded = true;
	}

	public void Show()
	{
		if (Ready)
			Debug.Log(ad + " shown");
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static readonly AdNetwork Network = new AdNetwork("Unity Ads interstitial");

		public static void Initialize(string gameId)
		{
			Network.Load();
		}

		public static bool IsReady()
		{
			return Network.Ready;
		}

		public static void Show()
		{
			Network.Show();
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	public class InterstitialAd
	{
		public static readonly AdNetwork Network = new AdNetwork("AdMob interstitial");

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			Network.Load();
		}

		public bool IsLoaded()
		{
			return Network.Ready;
		}

		public void Show()
		{
			Network.Show();
		}
	}
}

namespace GoogleMobileAds.Client
{
	public class BannerClient : IBannerClient
	{
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		string place;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			place = position.ToString();
		}

		public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y)
		{
			place = x + "," + y;
		}

		public void LoadAd(AdRequest request)
		{
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void ShowBannerView()
		{
			Debug.Log("AdMob banner shown at " + place);
		}

		public void HideBannerView()
		{
			Debug.Log("AdMob banner hidden");
		}

		public void DestroyBannerView()
		{
		}
	}

	public class AdLoaderClient : IAdLoaderClient
	{
		public event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public void LoadAd(AdRequest request)
		{
			OnCustomNativeTemplateAdLoaded?.Invoke(this, new CustomNativeEventArgs());
		}
	}
}

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static readonly AdNetwork Network = new AdNetwork("Heyzap interstitial");

		public static void Fetch()
		{
			Network.Load();
		}

		public static bool IsAvailable()
		{
			return Network.Ready;
		}

		public static void Show()
		{
			Network.Show();
		}
	}
}

public static class AppLovin
{
	public static readonly AdNetwork Network = new AdNetwork("AppLovin interstitial");

	public static void PreloadInterstitial()
	{
		Network.Load();
	}

	public static bool HasPreloadedInterstitial()
	{
		return Network.Ready;
	}

	public static void ShowInterstitial()
	{
		Network.Show();
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static readonly AdNetwork Network = new AdNetwork("StartApp interstitial");

		public static void loadAd()
		{
			Network.Load();
		}

		public static void showAd()
		{
			Network.Show();
		}

		/// <summary>
		/// Shows the exit ad when one is loaded; false tells the caller to handle the back key.
		/// </summary>
		public static bool onBackPressed(string gameObjectName)
		{
			if (Network.Ready)
				Debug.Log("StartApp exit ad shown");
			return Network.Ready;
		}
	}
}
