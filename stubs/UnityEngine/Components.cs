// Stand-in for Unity's built-in components (audio, legacy Animation, TextMesh, renderers, colliders, camera, canvas)
// and uGUI (UnityEngine.UI). Nothing is rendered or heard: each keeps the state the game reads, on the virtual clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.Events;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		[SerializeField] float m_Length;
		/// <summary>
		/// length has a setter in this stub, unlike Unity's AudioClip, where it is read-only.
		/// </summary>
		public float length { get { return m_Length; } set { m_Length = value; } }
	}

	public class AudioSource : Behaviour, IShown
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;
		float startedAt = -1f;

		public bool isPlaying { get { return startedAt >= 0 && clip != null && (loop || Time.unscaledTime - startedAt < clip.length); } }
		public void Play() { startedAt = Time.unscaledTime; }
		public void Stop() { startedAt = -1f; }
		internal override void StandInAwake() { if (playOnAwake && enabledValue && clip != null) Play(); }
		public string Shown()
		{
			if (!isPlaying) return null;
			return string.Format("clip {0} vol={1:0.00}{2}", clip.name, volume, mute || AudioListener.volume == 0 ? " (muted)" : "");
		}
	}

	[Serializable]
	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public string stringParameter;
	}

	public class AnimationClip : Object
	{
		[SerializeField] float m_Length;
		public List<AnimationEvent> events = new List<AnimationEvent>();
		/// <summary>
		/// length is settable here, whereas Unity's AnimationClip.length is read-only.
		/// </summary>
		public float length { get { return m_Length; } set { m_Length = value; } }
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1f;
		public float time;
		internal bool playing, fresh;
		public string name { get { return clip.name; } }
		public float length { get { return clip.length; } }
	}

	// Legacy animation: plays its clip on the scaled clock and calls each event's function (with its string
	// parameter) on the object's behaviours as its time passes.
	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public List<AnimationClip> clips = new List<AnimationClip>();
		public bool playAutomatically = true;
		List<AnimationState> states;

		List<AnimationState> States
		{
			get
			{
				if (states != null) return states;
				states = new List<AnimationState>();
				if (clip != null) states.Add(new AnimationState { clip = clip });
				foreach (AnimationClip c in clips)
					if (c != null && c != clip) states.Add(new AnimationState { clip = c });
				return states;
			}
		}
		public AnimationState this[string name] { get { return States.Find(s => s.clip.name == name); } }
		public IEnumerator GetEnumerator() { return States.GetEnumerator(); }
		public bool isPlaying { get { return States.Exists(s => s.playing); } }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			foreach (AnimationState o in States) o.playing = false;
			s.time = 0f;
			s.playing = s.fresh = true;
			return true;
		}
		public void Stop() { foreach (AnimationState s in States) { s.playing = false; s.time = 0f; } }
		internal override void StandInAwake() { if (playAutomatically && enabledValue) Play(); }
		internal override void StandInTick()
		{
			foreach (AnimationState s in States.ToArray())
			{
				if (!s.playing) continue;
				float before = s.fresh ? -1f : s.time;
				s.fresh = false;
				s.time += Time.deltaTime * s.speed;
				bool ended = s.time >= s.clip.length;
				if (ended) { s.playing = false; }
				Fire(s, before, Math.Min(s.time, s.clip.length));
				if (ended && !s.playing) s.time = 0f;
			}
		}
		void Fire(AnimationState s, float after, float upTo)
		{
			foreach (AnimationEvent e in s.clip.events.ToArray())
				if (e.time > after && e.time <= upTo && !destroyed)
					foreach (Component c in gameObject.components.ToArray())
						if (c is MonoBehaviour && !c.destroyed) World.Send(c, e.functionName, e.stringParameter ?? "");
		}
	}

	public class TextMesh : Component, IShown
	{
		public string text = "";
		public Color color = Color.white;
		public string Shown()
		{
			Renderer r = GetComponent<Renderer>();
			if (string.IsNullOrEmpty(text) || r != null && !r.enabled) return null;
			return string.Format("text \"{0}\"{1}", text, color.a < 1 ? string.Format(" a={0:0.00}", color.a) : "");
		}
	}

	public class Renderer : Component
	{
		// The renderer is not rebuilt: a text's width is its visible character count times a fixed glyph width.
		public const float GlyphWidth = 20f;
		public bool enabled = true;
		public Bounds bounds
		{
			get
			{
				TextMesh tm = GetComponent<TextMesh>();
				UI.Text ui = GetComponent<UI.Text>();
				string text = tm != null ? tm.text : ui != null ? ui.text : "";
				return new Bounds(transform.position, new Vector3(UI.Text.Visible(text).Length * GlyphWidth, GlyphWidth, 0));
			}
		}
	}
	public class MeshRenderer : Renderer { }

	public class Collider : Component { public bool enabled = true; public bool isTrigger; }
	public class BoxCollider : Collider { public Vector3 center; public Vector3 size = Vector3.one; }

	public class Camera : Behaviour { }
	public class Canvas : Behaviour { public Camera worldCamera; }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour { public Color color = Color.white; }

	public class Text : Graphic, IShown
	{
		[SerializeField] protected string m_Text = "";
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		static readonly Regex Tags = new Regex("</?(color|size|dash|b|i)(=[^>]*)?>");
		// The text as shown, without its rich-text tags.
		public static string Visible(string text) { return Tags.Replace(text ?? "", ""); }
		public virtual string Shown()
		{
			string t = Visible(text);
			return t.Length == 0 ? null : string.Format("text \"{0}\"{1}", t, color.a < 1 ? string.Format(" a={0:0.00}", color.a) : "");
		}
	}

	public class Image : Graphic { }
	public class Outline : Behaviour { public Color effectColor = Color.black; }
	public class ScrollRect : Behaviour { }
	public class GraphicRaycaster : Behaviour { }

	public struct ColorBlock { public Color normalColor, highlightedColor, pressedColor, disabledColor; }

	public class Selectable : Behaviour
	{
		public enum Transition { None, ColorTint, SpriteSwap, Animation }
		public bool interactable = true;
		public Transition transition = Transition.ColorTint;
		public ColorBlock colors;
	}

	public class Button : Selectable, IPressable
	{
		public UnityEvent onClick = new UnityEvent();
		public bool Press()
		{
			if (!interactable || !enabled || !gameObject.activeInHierarchy) return false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				GraphicRaycaster raycaster = t.GetComponent<GraphicRaycaster>();
				if (raycaster != null) { if (!raycaster.enabled) return false; break; }
			}
			onClick.Invoke();
			return true;
		}
	}
}
