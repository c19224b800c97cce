// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.UI), not Unity's code:
// only the members the game's scripts call, working as the engine does, plus the host side that
// the example uses to play the engine's part (Engine, Input.Press and Release, PlayerPrefs.Load
// and Save). Nothing is drawn: objects, their state and the log are all there is.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed, kept;

		/// <summary>
		/// Removes a GameObject and its children at once; a removed object then equals null.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject == null)
				return;
			foreach (Transform child in gameObject.transform.children.ToArray())
				Destroy(child.gameObject);
			gameObject.transform.parent = null;
			gameObject.destroyed = true;
			foreach (Component component in gameObject.components)
				component.destroyed = true;
			Engine.objects.Remove(gameObject);
		}

		/// <summary>
		/// Copies the object's name, tag and active state, not its components: the game clones only
		/// placeholders with no scripts.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			target.kept = true;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// A script added outside a scene load to an active object wakes at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour script && !Engine.loading && activeInHierarchy)
				Engine.Awake(script);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Send(this, methodName, value))
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class Collider : Component
	{
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Calls the named method after the given seconds of scaled time, never in this frame.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Engine.clock + time, frame = Engine.frame });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}

		/// <summary>
		/// Host side: the example keeps the prefs in a file, a "key value" pair a line.
		/// </summary>
		public static void Load(string path)
		{
			if (File.Exists(path))
				foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split(' ')))
					ints[pair[0]] = int.Parse(pair[1]);
		}

		public static void Save(string path)
		{
			File.WriteAllLines(path, ints.Select(pair => pair.Key + " " + pair.Value));
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		/// <summary>
		/// Host side: the key goes down, or up, for the next frame alone.
		/// </summary>
		public static void Press(KeyCode key)
		{
			down.Add(key);
		}

		public static void Release(KeyCode key)
		{
			up.Add(key);
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// The scene swaps at the start of the next frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.FindIndex(Engine.Scenes, scene => scene.name == name));
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Debug.Log("Quit");
			Engine.quit = true;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Random
	{
		public static int Range(int min, int max)
		{
			return System.Random.Shared.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Host side: the player loop. The host names its scenes' builders, loads one and runs frames;
	/// each frame wakes, starts and updates the scripts, then calls the Invokes that are due.
	/// </summary>
	public static class Engine
	{
		public static (string name, Action build)[] Scenes = new (string, Action)[0];
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static int pendingLevel = -1, frame;
		internal static double clock;
		internal static bool loading;

		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public int frame;
		}

		public static IReadOnlyList<GameObject> Objects
		{
			get { return objects; }
		}

		/// <summary>
		/// A fresh start: no objects, prefs, pending calls or keys; full time and sound.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToArray())
				Object.Destroy(gameObject);
			invokes.Clear();
			PlayerPrefs.DeleteAll();
			Input.EndFrame();
			Time.timeScale = 1f;
			AudioListener.pause = quit = false;
			pendingLevel = -1;
		}

		public static void Frame(float seconds)
		{
			if (pendingLevel >= 0)
				Load();
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			MonoBehaviour[] scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour script in scripts.Where(Runs))
			{
				if (!script.started)
				{
					script.started = true;
					Run(script, "Start", null);
				}
			}
			foreach (MonoBehaviour script in scripts.Where(Runs))
				Run(script, "Update", null);
			// The clock adds up float frames, so a due time is met to within a millisecond.
			foreach (Call call in invokes.Where(c => c.frame < frame && c.due <= clock + 0.001).ToArray())
			{
				invokes.Remove(call);
				if (call.target != null && !Run(call.target, call.method, null))
					Debug.Log("Trying to Invoke method: " + call.target.GetType().Name + "." + call.method + " couldn't be called.");
			}
			Input.EndFrame();
		}

		/// <summary>
		/// Two objects touch: OnTriggerEnter on each with the other's collider.
		/// </summary>
		public static void Touch(GameObject first, GameObject second)
		{
			Send(first, "OnTriggerEnter", second.GetComponent<Collider>());
			Send(second, "OnTriggerEnter", first.GetComponent<Collider>());
		}

		internal static bool Send(GameObject target, string method, object value)
		{
			bool received = false;
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToArray())
				received |= Run(script, method, value);
			return received;
		}

		internal static void Awake(MonoBehaviour script)
		{
			if (!script.awoken)
			{
				script.awoken = true;
				Run(script, "Awake", null);
			}
		}

		static bool Runs(MonoBehaviour script)
		{
			return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}

		static void Load()
		{
			foreach (GameObject gameObject in objects.Where(o => !o.kept && o.transform.parent == null).ToArray())
				Object.Destroy(gameObject);
			Application.loadedLevel = pendingLevel;
			pendingLevel = -1;
			loading = true;
			Scenes[Application.loadedLevel].build();
			loading = false;
			foreach (GameObject gameObject in objects.Where(o => o.activeInHierarchy).ToArray())
				foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>())
					Awake(script);
		}

		/// <summary>
		/// Calls a script's method by name, private ones too; as the engine does, an exception in the
		/// script is logged and play goes on. False when the script has no such method.
		/// </summary>
		static bool Run(MonoBehaviour script, string method, object value)
		{
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (info == null)
				return false;
			try
			{
				info.Invoke(script, info.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (Exception e)
			{
				Debug.Log(e.InnerException ?? e);
			}
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}
