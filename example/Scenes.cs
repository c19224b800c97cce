/*
 * Builds the menu and gameplay scenes, which the engine calls by index after removing the old
 * scene's root objects. Each object is made under its parent with its tag and on or off, then
 * wired into the fields of the script that uses it. Scripts added here wake only once the whole
 * scene is built, and only those on objects that are on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes, built in code where Unity would load them from its scene files: every object a
/// script finds by field or tag, each a blank placeholder for its art. Scene 0 is the menu, scene
/// 1 the gameplay.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Order matters: entries 0 to 4 of each Bikes result are red, blue, green, white and orange,
	/// which GamePlayScene relies on when it hands out CycleRed to CycleOrange.
	/// </summary>
	static readonly string[] Colours = { "Red", "Blue", "Green", "White", "Orange" };

	public static void Register()
	{
		// Index 0 is the menu and 1 the gameplay; Program.Start loads index 0, and LoadLevel by
		// name looks a scene up by the name in this pair.
		Engine.Scenes = new (string, System.Action)[] { ("GameMenu", Menu), ("GamePlay", GamePlayScene) };
	}

	/// <summary>
	/// The active state is set last, after parenting; an object made off keeps its children off in
	/// the hierarchy too.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject made = new GameObject(name) { tag = tag };
		if (parent != null)
			made.transform.parent = parent.transform;
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// Makes one object per colour from index first on, named colour then suffix: with suffix Lock
	/// and first 1 this yields BlueLock, GreenLock, WhiteLock and OrangeLock, four objects and no
	/// red one.
	/// </summary>
	static GameObject[] Bikes(string suffix, GameObject parent, int first = 0)
	{
		return Colours.Skip(first).Select(colour => Make(colour + suffix, parent)).ToArray();
	}

	static void Menu()
	{
		GameMenu menu = Make("GameMenu").AddComponent<GameMenu>();
		menu.BgPanel = Make("BgPanel");
		menu.MenuPenal = Make("MenuPenal");
		menu.AdsRemoveBtn = Make("AdsRemoveBtn");
		menu.inapbtn = Make("inapbtn");
		menu.RewardedBtn = Make("RewardedBtn");
		menu.Score = Make("Score");
		menu.GameScore1 = Make("GameScore1", menu.Score).AddComponent<Text>();
		menu.musicOn = Make("musicOn");
		menu.musicOff = Make("musicOff");
		// These panels start off, so Find cannot reach them and nothing under them runs until a
		// script turns them on.
		menu.ModeSelection = Make("ModeSelection", null, false);
		menu.Stadiumlevels = Make("Stadiumlevels", null, false);
		menu.CityLevels = Make("CityLevels", null, false);
		menu.inapp = Make("inapp", null, false);
		menu.ExitPenal = Make("ExitPenal", null, false);
		menu.ErrorPanel = Make("ErrorPanel", null, false);
		menu.Loading = Make("Loading", null, false);
		menu.CycleSelection = Make("CycleSelection", null, false);
		menu.vehicles = Bikes("Bike", menu.CycleSelection);
		menu.performance = Bikes("Performance", menu.CycleSelection);
		menu.vehiclelock = Bikes("Lock", menu.CycleSelection, 1);
		menu.CycleStart = Bikes("Start", menu.CycleSelection, 1);
		menu.vehiclesnNavBtn = new[] { Make("SwipeLeft", menu.CycleSelection), Make("SwipeRight", menu.CycleSelection) };

		// Entry 0 locks city mode; then the stadium levels 2 to 8 and the city levels 10 to 16.
		LevelSelection levels = Make("LevelSelection").AddComponent<LevelSelection>();
		// With 7 counts from 2 and from 10, the list holds 15 entries: CityModeLock at 0, Lock2 to
		// Lock8 at 1 to 7, and Lock10 to Lock16 at 8 to 14.
		levels.LevelsToUnlock = new List<GameObject> { Make("CityModeLock", menu.ModeSelection) };
		levels.LevelsToUnlock.AddRange(Enumerable.Range(2, 7).Select(level => Make("Lock" + level, menu.Stadiumlevels)));
		levels.LevelsToUnlock.AddRange(Enumerable.Range(10, 7).Select(level => Make("Lock" + level, menu.CityLevels)));

		Make("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();
	}

	static void GamePlayScene()
	{
		GamePlay play = Make("GamePlay").AddComponent<GamePlay>();
		GameObject canvas = Make("Canvas");
		play.HUD = Make("HUD", canvas);
		play.text = Make("Timer", play.HUD).AddComponent<Text>();
		play.text2 = Make("Countdown", canvas).AddComponent<Text>();
		play.controller = Make("controller", canvas);
		play.GamePause = Make("GamePause", canvas, false);
		play.GameFailed = Make("GameFailed", canvas, false);
		play.GameFailed1 = Make("GameFailed1", canvas, false);
		play.GameComplete = Make("GameComplete", canvas, false);
		play.TimeupFail = Make("TimeupFail", canvas, false);

		Level2Enable level = Make("Level2Enable").AddComponent<Level2Enable>();
		level.LevelStart = Make("LevelStart");
		level.LevelEnd = Make("LevelEnd");
		// Start and End markers 1 to 16 all begin off; each start sits at x equal to its number,
		// so Start5 is at (5, 0, 0) and the player's placement differs per level.
		for (int number = 1; number <= 16; number++)
		{
			Make("Start" + number, level.LevelStart, false).transform.position = new Vector3(number, 0, 0);
			Make("End" + number, level.LevelEnd, false);
		}

		// Tagged Player and given a Collider, so tag lookups find it and a touch hands the other
		// side a collider.
		GameObject rider = Make("Player", null, true, "Player");
		rider.AddComponent<Collider>();
		level.Player = rider;
		Player player = rider.AddComponent<Player>();
		player.script = play.gameObject;
		player.bikeScript = rider.AddComponent<BikeControl>();
		player.Canvas = canvas;
		player.Camera = Make("FinishCamera", null, false);
		// Prefabs wait under an inactive holder; their clones come up active.
		GameObject prefabs = Make("Prefabs", null, false);
		player.FireWorks = new[] { Make("FireWorks1", prefabs), Make("FireWorks2", prefabs) };
		GameObject[] bikes = Bikes("Bike", rider);
		play.CycleRed = bikes[0];
		play.CycleBlue = bikes[1];
		play.CycleGreen = bikes[2];
		play.CycleWhite = bikes[3];
		play.CycleOrange = bikes[4];

		GameObject mainCamera = Make("MainCamera", null, true, "MainCamera");
		mainCamera.AddComponent<BikeCamera>();
		// Disabled, so the engine skips its Start and Update until it is enabled.
		mainCamera.AddComponent<CameraShake>().enabled = false;
		Make("EndPoint", null, true, "EndPoint").AddComponent<Collider>();
		Make("Hit", null, true, "Hit").AddComponent<Collider>();
		Rival("Oppo1", "Opponent1").AddComponent<OpponentsScript>().script = play.gameObject;
		Rival("Oppo2", "Opponent2").AddComponent<Opponent2>().script = play.gameObject;
	}

	/// <summary>
	/// A rival: its path, with the hoMove that GO turns on, over the rider that reaches the end.
	/// </summary>
	static GameObject Rival(string path, string rider)
	{
		// The path object takes its own name as its tag, as does the rider under it, and the
		// caller's script goes on the rider that Rival returns.
		GameObject mover = Make(path, null, true, path);
		mover.AddComponent<Collider>();
		mover.AddComponent<hoMove>().enabled = false;
		GameObject riding = Make(rider, mover, true, rider);
		riding.AddComponent<Collider>();
		return riding;
	}
}
