// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform, Behaviour, MonoBehaviour,
// ScriptableObject and the serialization attributes). Not the engine: a plain object model that the player loop in
// StandIn/World.cs drives. A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	/// <summary>
	/// Only a single required type is taken here, unlike Unity, whose RequireComponent also accepts
	/// two or three types.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type t) { m_Type0 = t; }
	}

	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object x, Object y)
		{
			bool ax = Alive(x), ay = Alive(y);
			if (!ax || !ay) return ax == ay;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return o is Object u ? this == u : (o == null && !Alive(this)); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Gives the bare name in this stub, while Unity's Object.ToString appends the type in
		/// parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { World.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { World.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj) { World.Keep(obj); }

		public static Object Instantiate(Object original) { return Cloner.Instantiate(original, null, false, null); }
		public static Object Instantiate(Object original, Transform parent) { return Cloner.Instantiate(original, parent, false, null); }
		public static Object Instantiate(Object original, Transform parent, bool worldPositionStays) { return Cloner.Instantiate(original, parent, worldPositionStays, null); }
		/// <summary>
		/// The rotation argument is ignored in this stub; Unity applies it to the clone, but here
		/// only the position is passed on.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Instantiate(original, null, true, position); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Cloner.Instantiate(original, parent, true, position); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original, null, false, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Instantiate(original, parent, false, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Cloner.Instantiate(original, parent, true, position); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in World.Live())
				if (go.activeInHierarchy)
				{
					Component c = go.GetComponent(type);
					if (c != null) return c;
				}
			return null;
		}
	}

	/// <summary>
	/// An empty class here, lacking Unity's ScriptableObject.CreateInstance.
	/// </summary>
	public class ScriptableObject : Object
	{
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool live;           // in the world (not an asset held by Resources)
		internal bool activeSelfValue = true;
		internal bool kept;
		Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool live)
		{
			this.name = name;
			this.live = live;
			tr = new Transform();
			Attach(tr);
			if (live) World.Register(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && (ReferenceEquals(tr.parentTransform, null) || tr.parentTransform.gameObject.activeInHierarchy); } }

		internal void ReplaceTransform(Transform t)
		{
			t.CopyFrom(tr);
			components[components.IndexOf(tr)] = t;
			t.go = this;
			tr = t;
			foreach (Transform c in t.children) c.parentTransform = t;
		}
		internal void Attach(Component c) { c.go = this; components.Add(c); }

		/// <summary>
		/// Only a change to active is reported to the world. Turning an object off reports nothing
		/// here, whereas Unity calls OnDisable on its enabled behaviours at once.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (live && !was && activeInHierarchy) World.Activated(this);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (object a in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				Type need = ((RequireComponent)a).m_Type0;
				if (GetComponent(need) == null && !need.IsAbstract) AddComponent(need);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (live && activeInHierarchy) World.Wake(c);
			return c;
		}

		public static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in World.Live())
			{
				if (!go.activeInHierarchy || go.name != parts[0]) continue;
				Transform t = parts.Length == 1 ? go.tr : go.tr.Find(string.Join("/", parts, 1, parts.Length - 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		// Engine components' own parts of the frame: on waking (play on awake) and after Update (clocks).
		internal virtual void StandInAwake() { }
		internal virtual void StandInTick() { }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 pos, scale = Vector3.one, euler;

		internal void CopyFrom(Transform t)
		{
			pos = t.pos; scale = t.scale; euler = t.euler; parentTransform = t.parentTransform;
			children.AddRange(t.children);
			if (!ReferenceEquals(parentTransform, null)) parentTransform.children[parentTransform.children.IndexOf(t)] = this;
		}

		public Vector3 localPosition { get { return pos; } set { pos = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 localEulerAngles { get { return euler; } set { euler = value; } }
		public Quaternion localRotation { get { return Quaternion.Euler(euler); } set { euler = value.eulerAngles; } }
		// World position = parent's world position + local position times the parents' scale (rotation is not applied).
		public Vector3 position
		{
			get
			{
				if (ReferenceEquals(parentTransform, null)) return pos;
				Vector3 s = parentTransform.WorldScale();
				return parentTransform.position + new Vector3(pos.x * s.x, pos.y * s.y, pos.z * s.z);
			}
			set
			{
				if (ReferenceEquals(parentTransform, null)) { pos = value; return; }
				Vector3 d = value - parentTransform.position, s = parentTransform.WorldScale();
				pos = new Vector3(s.x == 0 ? pos.x : d.x / s.x, s.y == 0 ? pos.y : d.y / s.y, s.z == 0 ? pos.z : d.z / s.z);
			}
		}
		internal Vector3 WorldScale()
		{
			if (ReferenceEquals(parentTransform, null)) return scale;
			Vector3 p = parentTransform.WorldScale();
			return new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
		}
		public Transform parent { get { return parentTransform == null ? null : parentTransform; } set { SetParent(value, true); } }
		public Transform root { get { return ReferenceEquals(parentTransform, null) ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p != null && p.destroyed) p = null;
			Vector3 world = position;
			bool was = go.activeInHierarchy;
			if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
			parentTransform = p;
			if (!ReferenceEquals(p, null)) p.children.Add(this);
			if (worldPositionStays) position = world;
			if (go.live && !was && go.activeInHierarchy) World.Activated(go);
		}

		// A direct child by name, or a path of names ("A/B").
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.go.name == part && !c.destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				World.EnabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { World.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { World.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { World.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { World.CancelInvoke(this, methodName); }
		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine); }
	}
}
