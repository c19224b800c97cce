using System;
using System.IO;
using GoogleMobileAds.Api;
using Heyzap;
using StartApp;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the example's scenes from a fresh engine: empty prefs, every ad network with
/// ads to show, and the log (the ads among it) caught.
/// </summary>
public abstract class GameTest
{
	protected static readonly AdNetwork[] Networks = { Advertisement.Network, HZInterstitialAd.Network, InterstitialAd.Network, AppLovin.Network, StartAppWrapper.Network };
	readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(log);
		Engine.Reset();
		foreach (AdNetwork network in Networks)
			network.NoFill = false;
		GamePlay.isnext = false;
		GameMenu.Cycle = 1;
	}

	protected static void Open(params (string key, int value)[] prefs)
	{
		foreach ((string key, int value) in prefs)
			PlayerPrefs.SetInt(key, value);
		Program.Start();
	}

	/// <summary>
	/// Opens the menu and starts the level, past its countdown.
	/// </summary>
	protected static void Race(int level)
	{
		Open();
		Play("GameMenu Levelselection " + level, "wait 3.5");
	}

	protected static void Play(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	protected static bool On(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static T Script<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string Says(string name)
	{
		return Script<Text>(name).text;
	}

	/// <summary>
	/// What was logged since the last call.
	/// </summary>
	protected string TakeLog()
	{
		string logged = log.ToString();
		log.GetStringBuilder().Clear();
		return logged;
	}
}
