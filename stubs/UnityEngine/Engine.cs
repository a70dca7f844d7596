// Stand-in for the Unity engine, not the engine: the frame loop that sends the scripts their
// messages, the frame clock, input, scene loading, files and the other static services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine {

	/// <summary>
	/// The player loop. A frame is a fixed step of 1/60 s: Start for the components that have not
	/// started, Update, the coroutines whose wait has passed, OnGUI, then what waits for the end
	/// of the frame (destroyed objects, a scene load, quitting).
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene;
		public static bool quit;
		internal static string pendingScene;
		internal static int frameCount;
		static bool building;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		internal static double time {
			get { return frameCount / 60.0; }
		}

		/// <summary>Every object but those kept by DontDestroyOnLoad goes, and the set-up registered under the name builds the scene.</summary>
		public static void Load (string name) {
			objects.RemoveAll(o => !o.kept);
			coroutines.RemoveAll(c => !c.owner.gameObject.kept);
			scene = name;
			GUI.drawnAlpha = null;
			building = true;
			scenes[name]();
			building = false;
			Awaken();
		}

		/// <summary>Awake, once, for every component whose object is active in hierarchy.</summary>
		internal static void Awaken () {
			if (building)
				return;
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (!c.awoken && o.activeInHierarchy) {
						c.awoken = true;
						Send(c, "Awake");
					}
		}

		public static void Frame () {
			frameCount++;
			Broadcast("Start");
			Broadcast("Update");
			foreach (var c in coroutines.ToArray())
				if (c.at <= time && objects.Contains(c.owner.gameObject)) {
					coroutines.Remove(c);
					Resume(c.owner, c.routine);
				}
			Broadcast("OnGUI");
			objects.RemoveAll(o => o.destroyed);
			if (pendingScene != null) {
				string name = pendingScene;
				pendingScene = null;
				Load(name);
			}
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSecondsRealtime wait = routine.Current as WaitForSecondsRealtime;
				coroutines.Add((owner, routine, time + (wait == null ? 0 : wait.seconds)));
			}
		}

		static void Broadcast (string message) {
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour b && b.enabled && b.awoken && o.activeInHierarchy) {
						if (message == "Start") {
							if (b.started)
								continue;
							b.started = true;
						}
						else if (!b.started)
							continue;
						Send(b, message);
					}
		}

		/// <summary>Calls the message the script declares, private or public; an error is logged and the frame goes on, as in the engine.</summary>
		static void Send (Component c, string message) {
			var key = (c.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
				messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				method?.Invoke(c, null);
			}
			catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}
	}

	public static class Time {
		public static float deltaTime {
			get { return 1 / 60f; }
		}

		/// <summary>Counts from the game's start.</summary>
		public static float fixedTime {
			get { return (float)Engine.time; }
		}
	}

	/// <summary>Set by the player for each frame.</summary>
	public static class Input {
		public static int touchCount;
		public static bool mouseDown;
		public static Vector3 mousePosition;

		/// <summary>True only in the frame a tap begins.</summary>
		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseDown;
		}
	}

	public static class Screen {
		public static int width {
			get { return 1280; }
		}

		public static int height {
			get { return 720; }
		}
	}

	public static class Application {
		public static string persistentDataPath {
			get { return Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "tap-duel")).FullName; }
		}

		/// <summary>The player ends after the frame.</summary>
		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine(message);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static float value {
			get { return (float)random.NextDouble(); }
		}

		/// <summary>min ≤ result &lt; max; equal bounds give min; with min above max the result lies in max+1 … min.</summary>
		public static int Range (int min, int max) {
			if (min == max)
				return min;
			return min < max ? random.Next(min, max) : random.Next(max + 1, min + 1);
		}
	}

	public static class Mathf {
		public static float Clamp01 (float value) {
			return Math.Clamp(value, 0f, 1f);
		}
	}

	/// <summary>No renderer: a draw only keeps the alpha it was drawn with, so the player can show the fade.</summary>
	public static class GUI {
		public static Color color = new Color(1, 1, 1, 1);
		public static int depth;
		public static float? drawnAlpha;

		public static void DrawTexture (Rect position, Texture image) {
			drawnAlpha = color.a;
		}
	}

	public static class Resources {
		/// <summary>One asset per file in the folder Resources/path beside the program, sorted by file name and named by it without its extension.</summary>
		public static T[] LoadAll<T> (string path) where T : Object, new() {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists(folder))
				return new T[0];
			string[] files = Directory.GetFiles(folder);
			Array.Sort(files, StringComparer.Ordinal);
			return Array.ConvertAll(files, f => new T { name = Path.GetFileNameWithoutExtension(f) });
		}
	}

	public static class JsonUtility {
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson (object obj) {
			return JsonSerializer.Serialize(obj, obj.GetType(), options);
		}

		/// <summary>Keys missing from the text keep the field's initial value; malformed text throws ArgumentException.</summary>
		public static T FromJson<T> (string json) {
			try {
				return JsonSerializer.Deserialize<T>(json, options);
			}
			catch (JsonException e) {
				throw new ArgumentException(e.Message, e);
			}
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadScene (string sceneName) {
			Engine.pendingScene = sceneName;
		}
	}
}
