// The host API of the stand-in engine (not Unity's): where resources, scenes and the prefs file live, loading a
// scene, running frames of 1/60 s on the virtual clock, taps, the keyboard, and a text dump of the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine.StandIn
{
	public static class Host
	{
		public static List<string> ResourceFolders = new List<string> { Path.Combine(AppContext.BaseDirectory, "Assets", "Resources") };
		public static string SceneFolder = Path.Combine(AppContext.BaseDirectory, "Scenes");
		public static string PrefsFile;
		public static bool QuitRequested;
		public static TextWriter Output = Console.Out;
		// Every line printed since the last Reset, for tests to read.
		public static readonly List<string> Lines = new List<string>();
		public const float FrameTime = 1f / 60f;

		// Empties the world and resets the clock, the caches and the prefs (read again from PrefsFile).
		public static void Reset()
		{
			World.Reset();
			Time.Reset();
			Resources.Reset();
			PlayerPrefs.Reset();
			SceneManagement.SceneManager.Reset();
			AudioListener.volume = 1f;
			TouchScreenKeyboard.last = null;
			QuitRequested = false;
			Lines.Clear();
		}

		public static void LoadScene(string name) { SceneManagement.SceneManager.LoadNow(name); }
		public static void Step() { World.Frame(FrameTime); }
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0 && !QuitRequested; n--) Step();
		}

		// A tap on the button of the object at path; false when nothing there takes it. As in Unity, the tap ends its
		// frame: what its handler destroys is gone before the next frame, and an exception it throws is only logged.
		public static bool Press(string path)
		{
			GameObject go = GameObject.Find(path);
			return go != null && Press(go);
		}
		public static bool Press(GameObject go)
		{
			if (Covered(go)) return false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is IPressable p) || c.destroyed) continue;
				bool taken;
				try { taken = p.Press(); }
				catch (Exception e) { Debug.LogException(e); taken = true; }
				if (taken) { World.FlushDestroys(); return true; }
			}
			return false;
		}

		// As in Unity, where a tap goes to the first collider on its way: a button is covered while an active object
		// with an enabled collider lies over it, that is one of its own children (a Lock, a Cover), or an object nearer
		// the camera (smaller world z) whose BoxCollider spans the whole 1280x720 screen (a fade).
		static bool Covered(GameObject go)
		{
			foreach (GameObject o in World.Live())
			{
				Collider c = o.GetComponent<Collider>();
				if (o == go || c == null || !c.enabled || !o.activeInHierarchy) continue;
				for (Transform t = o.transform.parentTransform; !ReferenceEquals(t, null); t = t.parentTransform)
					if (t == go.transform) return true;
				Vector3 s = o.transform.WorldScale();
				if (c is BoxCollider b && Math.Abs(b.size.x * s.x) >= 1280 && Math.Abs(b.size.y * s.y) >= 720
					&& o.transform.position.z < go.transform.position.z) return true;
			}
			return false;
		}

		// Finishes the open keyboard with this text.
		public static bool Type(string text)
		{
			TouchScreenKeyboard k = TouchScreenKeyboard.last;
			if (k == null || k.done) return false;
			k.text = text;
			k.done = true;
			return true;
		}

		public static void Quit()
		{
			World.BroadcastAll("OnApplicationQuit");
			QuitRequested = true;
		}
		public static void Pause(bool paused) { World.BroadcastAll("OnApplicationPause", paused); }

		// Each active object that shows something, indented by depth: its text, sprite and alpha, playing clip and volume.
		public static string Describe()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject root in World.Roots()) Describe(root, 0, sb);
			return sb.ToString();
		}
		static void Describe(GameObject go, int depth, StringBuilder sb)
		{
			if (!go.activeSelf) return;
			List<string> parts = new List<string>();
			foreach (Component c in go.components)
				if (c is IShown s && !c.destroyed && !(c is Behaviour b && !b.enabled))
				{
					string text = s.Shown();
					if (!string.IsNullOrEmpty(text)) parts.Add(text);
				}
			if (parts.Count > 0) sb.Append(' ', depth * 2).Append(go.name).Append(": ").Append(string.Join("; ", parts)).Append('\n');
			foreach (Transform c in go.transform.children) Describe(c.gameObject, depth + 1, sb);
		}

		internal static void Print(string prefix, object message)
		{
			string line = "[" + prefix + "] " + message;
			Lines.Add(line);
			Output.WriteLine(line);
		}
	}
}
