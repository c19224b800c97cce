using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The program's start, doing the engine's part: it loads the menu scene, then reads commands,
/// one a line, and after each prints what a player would see. The saved progress lives in the
/// file that the one argument names, else in the home folder.
/// </summary>
public static class Program
{
	public const float FrameTime = 0.02f;

	public static void Main(string[] args)
	{
		string prefs = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".bike-race-prefs");
		PlayerPrefs.Load(prefs);
		Start();
		Console.WriteLine(View());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			try
			{
				Run(line);
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("Not a command: " + line + " (" + e.Message + ")");
			}
			Console.WriteLine(View());
			PlayerPrefs.Save(prefs);
		}
	}

	public static void Start()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Frame(FrameTime);
	}

	/// <summary>
	/// "wait 2.5" runs frames for that long; "key Escape" puts the key down for a frame and up for
	/// the next; "hit Player EndPoint" makes two objects touch; "GameMenu Buttons play" clicks,
	/// sending the method to the object with the value (a number goes as an int).
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words[0] == "wait")
		{
			for (int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime); frames > 0; frames--)
				Engine.Frame(FrameTime);
			return;
		}
		if (words[0] == "key")
		{
			KeyCode key = Enum.Parse<KeyCode>(words[1]);
			Input.Press(key);
			Engine.Frame(FrameTime);
			Input.Release(key);
		}
		else if (words[0] == "hit")
			Engine.Touch(Named(words[1]), Named(words[2]));
		else
			Named(words[0]).SendMessage(words[1], words.Length < 3 ? null : int.TryParse(words[2], out int number) ? (object)number : words[2]);
		Engine.Frame(FrameTime);
	}

	static GameObject Named(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
			throw new ArgumentException("no object " + name + " is on");
		return found;
	}

	public static string View()
	{
		GameObject[] on = Engine.Objects.Where(o => o.activeInHierarchy).ToArray();
		return "[" + Engine.Scenes[Application.loadedLevel].name + "] time x" + Time.timeScale.ToString(CultureInfo.InvariantCulture)
			+ (AudioListener.pause ? " muted" : "") + " | on: " + string.Join(" ", on.Select(o => o.name))
			+ " | " + string.Join(" ", on.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.gameObject.name + "=\"" + t.text + "\""));
	}
}
