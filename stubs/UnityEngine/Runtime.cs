// Stand-in for Unity's static services (Time, Debug, PlayerPrefs, Resources, Application, Screen, AudioListener,
// TouchScreenKeyboard, SceneManager) and coroutine yields. Time is the host's virtual clock; PlayerPrefs keeps one
// XML file; Resources and scenes are read from XML files (StandIn/Loader.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		internal static void Advance(float unscaled)
		{
			unscaledDeltaTime = unscaled;
			deltaTime = unscaled * timeScale;
			unscaledTime += unscaled;
			time += deltaTime;
		}
		internal static void Reset() { timeScale = 1f; time = unscaledTime = deltaTime = unscaledDeltaTime = 0f; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print("log", message); }
		public static void LogWarning(object message) { Host.Print("warning", message); }
		public static void LogError(object message) { Host.Print("error", message); }
		public static void LogException(Exception e) { Host.Print("exception", e); }
	}

	public static class Application
	{
		/// <summary>
		/// targetFrameRate starts at 60 in this stub, whereas Unity's default is -1, which leaves
		/// the rate to the platform.
		/// </summary>
		public static int targetFrameRate = 60;
		/// <summary>
		/// The version and the identifier on the next line are fixed strings here, unlike Unity,
		/// which returns the values set in the player settings.
		/// </summary>
		public static string version { get { return "1.0.0"; } }
		public static string identifier { get { return "com.standin.game"; } }
		/// <summary>
		/// OpenURL only passes the address to Host.Print and opens nothing, unlike Unity, which
		/// hands it to the system.
		/// </summary>
		public static void OpenURL(string url) { Host.Print("url", url); }
		public static void Quit() { Host.Quit(); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
	public static class Screen { public static int sleepTimeout = SleepTimeout.SystemSetting; }
	public static class AudioListener { public static float volume = 1f; }

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction { internal bool done; }

	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard last;
		public string text;
		public bool done;
		public bool active { get { return !done; } }
		/// <summary>
		/// No keyboard is shown: the instance is only kept in last with done false, so active stays
		/// true until something sets done.
		/// </summary>
		public static TouchScreenKeyboard Open(string text) { last = new TouchScreenKeyboard { text = text }; return last; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (Host.PrefsFile != null && File.Exists(Host.PrefsFile))
					foreach (XElement e in XDocument.Load(Host.PrefsFile).Root.Elements())
					{
						string v = e.Value, k = (string)e.Attribute("key");
						values[k] = e.Name == "int" ? int.Parse(v, CultureInfo.InvariantCulture) : e.Name == "float" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
					}
				return values;
			}
		}
		internal static void Reset() { values = null; }
		static void Save()
		{
			if (Host.PrefsFile == null) return;
			XElement root = new XElement("PlayerPrefs");
			foreach (KeyValuePair<string, object> p in values)
				root.Add(new XElement(p.Value is int ? "int" : p.Value is float ? "float" : "string", new XAttribute("key", p.Key),
					Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
			new XDocument(root).Save(Host.PrefsFile);
		}
		static T Get<T>(string key, T fallback) { return Values.TryGetValue(key, out object v) && v is T t ? t : fallback; }
		/// <summary>
		/// Each Set and DeleteAll rewrites the whole XML file at once, unlike Unity, which keeps
		/// changes in memory until PlayerPrefs.Save or a normal quit.
		/// </summary>
		static void Set(string key, object value) { Values[key] = value; Save(); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}

	public static class Resources
	{
		static Dictionary<string, Object> cache = new Dictionary<string, Object>();
		internal static void Reset() { cache.Clear(); }
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			if (!cache.TryGetValue(path, out Object asset))
			{
				string file = null;
				foreach (string folder in Host.ResourceFolders)
					if (File.Exists(Path.Combine(folder, path + ".xml"))) { file = Path.Combine(folder, path + ".xml"); break; }
				asset = file == null ? null : Loader.LoadAsset(file);
				cache[path] = asset;
			}
			if (asset == null) return null;
			if (type.IsInstanceOfType(asset)) return asset;
			return asset is GameObject go && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static Scene active;
		public static Scene GetActiveScene() { return active; }
		// As in Unity, the load happens at the end of the current frame.
		public static void LoadScene(string sceneName) { World.pendingScene = sceneName; }
		internal static void LoadNow(string sceneName)
		{
			if (!File.Exists(Path.Combine(Host.SceneFolder, sceneName + ".xml")))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it is not in the build");
				return;
			}
			World.UnloadScene();
			active = new Scene { name = sceneName };
			Loader.LoadScene(Path.Combine(Host.SceneFolder, sceneName + ".xml"));
		}
		internal static void Reset() { active = new Scene(); }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		// The calls wired in the inspector (from the scene or prefab file), run before the listeners added in code.
		[SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke()
		{
			foreach (PersistentCall p in m_PersistentCalls) p.Invoke();
			foreach (UnityAction c in calls.ToArray()) c();
		}
	}

	// An inspector-wired call: a method without arguments, on the first component of the target object that has it.
	[Serializable]
	public class PersistentCall
	{
		public GameObject m_Target;
		public string m_MethodName;
		internal void Invoke()
		{
			if (m_Target == null) return;
			Component c = m_Target.components.Find(x => !x.destroyed && World.Method(x.GetType(), m_MethodName, false) != null);
			if (c != null) World.Send(c, m_MethodName);
		}
	}
}

// Imported by the game, no member used: the namespace only exists through a type.
namespace UnityEngine.EventSystems { internal static class Namespace { } }
