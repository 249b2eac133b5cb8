// Stand-in for the Unity engine's frame loop, scene loading, time, input, saved preferences and
// console. It renders nothing: what a person would see is printed, a line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the stand-in: the example registers the scenes and runs the frames.
	/// </summary>
	public static class Engine
	{
		public static string[] scenes = new string[0];
		public static Action<int> build;
		public static bool quit;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyed = new List<Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static int frameCount;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public bool invoke;
			public float until;
			public int frame;
		}

		internal static void Show(string line)
		{
			if (!building)
				Console.WriteLine(line);
		}

		/// <summary>
		/// Holds the key down for the next frame.
		/// </summary>
		public static void Press(KeyCode key)
		{
			Input.down.Add(key);
		}

		/// <summary>
		/// One frame of 1/60 s: Update, coroutines, LateUpdate, OnGUI, then what was destroyed
		/// goes. Scripts that became active, here or in a scene loaded during the frame, get Awake
		/// and Start before the next tap or frame.
		/// </summary>
		public static void Frame()
		{
			frameCount++;
			Time.unscaledDeltaTime = 1f / 60;
			Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			StartFresh();
			Send("Update");
			foreach (Routine routine in routines.ToArray())
			{
				GameObject owner = routine.owner.gameObject;
				if (routine.invoke ? owner.ended : !owner.activeInHierarchy)
					routines.Remove(routine);
				else if (routine.frame < frameCount && Time.time >= routine.until && !Step(routine))
					routines.Remove(routine);
			}
			Send("LateUpdate");
			Send("OnGUI");
			foreach (Object obj in destroyed)
			{
				if (obj is Component component)
					component.gameObject.components.Remove(component);
				else if (obj is GameObject gameObject)
				{
					gameObject.ended = true;
					objects.Remove(gameObject);
				}
			}
			destroyed.Clear();
			Input.down.Clear();
			StartFresh();
		}

		static void StartFresh()
		{
			List<MonoBehaviour> fresh = Scripts().Where(s => !s.started).ToList();
			fresh.ForEach(s => s.started = true);
			fresh.ForEach(s => Call(s, "Awake", null));
			fresh.ForEach(s => Call(s, "Start", null));
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>());
		}

		static void Send(string methodName)
		{
			foreach (MonoBehaviour script in Scripts().ToArray())
				if (script.started && script.enabled && script.gameObject.activeInHierarchy)
					Call(script, methodName, null);
		}

		/// <summary>
		/// Calls a method by name, as the engine calls a script's messages; an exception is printed,
		/// as the engine's console would, and play goes on.
		/// </summary>
		internal static bool Call(object target, string methodName, object value)
		{
			(Type, string) key = (target.GetType(), methodName);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = key.Item1.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			ParameterInfo[] parameters = method.GetParameters();
			try
			{
				object[] arguments = null;
				if (parameters.Length == 1)
				{
					Type type = parameters[0].ParameterType;
					arguments = new[] { type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture) };
				}
				method.Invoke(target, arguments);
			}
			catch (Exception e)
			{
				Report(e);
			}
			return true;
		}

		static void Report(Exception e)
		{
			e = e.InnerException ?? e;
			Show(e.GetType().Name + ": " + e.Message);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps, bool invoke)
		{
			Routine routine = new Routine { owner = owner, steps = steps, invoke = invoke };
			if (Step(routine))
				routines.Add(routine);
		}

		/// <summary>
		/// Runs the routine to its next yield; false once it has ended.
		/// </summary>
		static bool Step(Routine routine)
		{
			try
			{
				if (!routine.steps.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Report(e);
				return false;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.until = Time.time + (wait == null ? 0 : wait.seconds);
			routine.frame = frameCount;
			return true;
		}

		/// <summary>
		/// Ends the current scene's objects and builds the scene asked for; building prints nothing.
		/// </summary>
		internal static void Load(int index)
		{
			if (index < 0 || index >= scenes.Length)
			{
				Debug.Log("Scene " + index + " is not in the build");
				return;
			}
			objects.ForEach(o => o.ended = true);
			objects.Clear();
			routines.Clear();
			Application.loadedLevel = index;
			Show("scene loaded: " + index + " " + scenes[index]);
			building = true;
			try
			{
				build(index);
			}
			finally
			{
				building = false;
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}

	/// <summary>
	/// Counts scaled time, so it never ends while timeScale is 0.
	/// </summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			Engine.Load(index);
		}

		public static void LoadLevel(string name)
		{
			int index = Array.IndexOf(Engine.scenes, name);
			if (index < 0)
				Debug.Log("Scene '" + name + "' is not in the build");
			else
				Engine.Load(index);
		}

		public static void Quit()
		{
			Engine.Show("quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Engine.Show("url opened: " + url);
		}
	}

	public enum KeyCode { Space, Escape, C, R }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	/// <summary>
	/// Keys live in memory; Save writes them to a file that a later run reads.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, int> keys;

		static Dictionary<string, int> Keys
		{
			get
			{
				if (keys == null)
				{
					keys = new Dictionary<string, int>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							int split = line.LastIndexOf('=');
							keys[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
						}
				}
				return keys;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Keys.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Keys[key] = value;
		}

		public static void DeleteAll()
		{
			Keys.Clear();
		}

		public static void Save()
		{
			File.WriteAllLines(path, Keys.Select(k => k.Key + "=" + k.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Show("log: " + message);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class GUI
	{
		/// <summary>
		/// The text that Label last drew; the example prints it at the end of each wait.
		/// </summary>
		public static string lastLabel;

		public static void Label(Rect position, string text, GUIStyle style)
		{
			lastLabel = text;
		}
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public enum TextAnchor { UpperLeft }

	public enum AndroidActivityIndicatorStyle { InversedLarge }

	/// <summary>
	/// The device's spinner: there is no device, so nothing turns.
	/// </summary>
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }

		public static void StartActivityIndicator() { }
	}

	public class Sprite : Object { }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class WWW
	{
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
