// Stand-in for Unity's player loop: the one static world of live objects, the frame (Start, FixedUpdate, Update,
// Invoke, coroutines, animations, deferred Destroy, scene loads) on a virtual clock. Not the engine, only what lets
// the game's scripts run; the host (Host.cs) drives it one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
	public interface IPressable { bool Press(); }
	public interface IShown { string Shown(); }

	internal static class World
	{
		class InvokeEntry { public MonoBehaviour target; public string method; public float due; public float repeat; public long order; }
		class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public float resumeAt; public Coroutine wait; public Coroutine handle; }
		class TimedDestroy { public Object target; public float due; }

		static List<GameObject> objects = new List<GameObject>();
		static List<InvokeEntry> invokes = new List<InvokeEntry>();
		static List<Routine> routines = new List<Routine>();
		static List<TimedDestroy> timed = new List<TimedDestroy>();
		static List<Object> pending = new List<Object>();
		static HashSet<Component> awoken = new HashSet<Component>();
		static HashSet<Component> started = new HashSet<Component>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static long invokeOrder;
		static float fixedAccumulator;
		internal static string pendingScene;

		internal static void Reset()
		{
			foreach (GameObject go in objects)   // references kept in statics now equal null
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects = new List<GameObject>(); invokes = new List<InvokeEntry>(); routines = new List<Routine>();
			timed = new List<TimedDestroy>(); pending = new List<Object>(); awoken = new HashSet<Component>(); started = new HashSet<Component>();
			fixedAccumulator = 0; pendingScene = null;
		}

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static List<GameObject> Live()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in objects) if (!go.destroyed) list.Add(go);
			return list;
		}
		internal static List<GameObject> Roots()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in objects) if (!go.destroyed && ReferenceEquals(go.transform.parentTransform, null)) list.Add(go);
			return list;
		}

		// ---- messages ----
		internal static MethodInfo Method(Type type, string name, bool anyArgs)
		{
			string key = type.FullName + ":" + name + anyArgs;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && (anyArgs || m.GetParameters().Length == 0)) { found = m; break; }
			methods[key] = found;
			return found;
		}
		internal static void Send(object target, string name, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), name, args.Length > 0);
			if (m == null) return;
			ParameterInfo[] ps = m.GetParameters();
			object[] call = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				call[i] = i < args.Length ? args[i] : (ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null);
			try { m.Invoke(target, call); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		// ---- lifecycle ----
		// Brings freshly built trees into the world: all objects first, then Awake on the active ones.
		internal static void Spawn(List<GameObject> roots)
		{
			List<GameObject> tree = new List<GameObject>();
			foreach (GameObject root in roots) Collect(root, tree);
			foreach (GameObject go in tree) { go.live = true; Register(go); }
			foreach (GameObject root in roots) Activated(root);
		}
		static void Collect(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform c in go.transform.children) Collect(c.gameObject, into);
		}
		internal static void Activated(GameObject go)
		{
			if (!go.activeInHierarchy || go.destroyed) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform c in go.transform.children.ToArray()) Activated(c.gameObject);
		}
		internal static void Wake(Component c)
		{
			if (c.destroyed || !awoken.Add(c)) return;
			Send(c, "Awake");
			c.StandInAwake();
			if (c is Behaviour b && b.enabledValue) Send(c, "OnEnable");
		}
		internal static void EnabledChanged(Behaviour b)
		{
			if (b.go == null || !b.go.live || !b.go.activeInHierarchy || !awoken.Contains(b)) return;
			Send(b, b.enabledValue ? "OnEnable" : "OnDisable");
		}
		static bool Runs(Component c)
		{
			return !c.destroyed && c.go.activeInHierarchy && (!(c is Behaviour b) || b.enabledValue);
		}

		// ---- the frame ----
		internal static void Frame(float unscaledDelta)
		{
			Time.Advance(unscaledDelta);
			List<Component> all = new List<Component>();
			foreach (GameObject go in Live())
				if (go.activeInHierarchy) all.AddRange(go.components);

			foreach (Component c in all)
				if (c is MonoBehaviour && Runs(c) && awoken.Contains(c) && started.Add(c)) Send(c, "Start");

			fixedAccumulator += Time.deltaTime;
			// FixedUpdate runs at most 100 steps per frame here, and the leftover time stays in
			// the accumulator. Unity instead caps the time fed to fixed steps with
			// Time.maximumDeltaTime.
			for (int n = 0; fixedAccumulator >= Time.fixedDeltaTime && n < 100; n++)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				foreach (Component c in all) if (c is MonoBehaviour && Runs(c) && started.Contains(c)) Send(c, "FixedUpdate");
			}
			foreach (Component c in all) if (c is MonoBehaviour && Runs(c) && started.Contains(c)) Send(c, "Update");
			RunInvokes();
			RunRoutines();
			foreach (Component c in all) if (Runs(c)) c.StandInTick();
			foreach (Component c in all) if (c is MonoBehaviour && Runs(c) && started.Contains(c)) Send(c, "LateUpdate");

			foreach (TimedDestroy d in timed.ToArray())
				if (d.due <= Time.time) { timed.Remove(d); pending.Add(d.target); }
			FlushDestroys();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				SceneManagement.SceneManager.LoadNow(scene);
			}
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
		{
			invokes.Add(new InvokeEntry { target = target, method = method, due = Time.time + delay, repeat = repeat, order = invokeOrder++ });
		}
		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(e => ReferenceEquals(e.target, target) && (method == null || e.method == method));
		}
		static void RunInvokes()
		{
			List<InvokeEntry> due = invokes.FindAll(e => e.due <= Time.time);
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.order.CompareTo(b.order));
			foreach (InvokeEntry e in due)
			{
				if (!invokes.Contains(e)) continue;
				if (e.target.destroyed) { invokes.Remove(e); continue; }
				if (e.repeat > 0) e.due += e.repeat; else invokes.Remove(e);
				Send(e.target, e.method);
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner, handle = new Coroutine() };
			r.stack.Push(routine);
			routines.Add(r);
			Advance(r);
			return r.handle;
		}
		static void Finish(Routine r) { routines.Remove(r); r.handle.done = true; }
		static void Advance(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Finish(r); return; }
				if (!more) { r.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
				// Any other yielded value is treated like null and resumes after the next frame's
				// Update, whereas Unity gives some yield instructions, such as WaitForFixedUpdate,
				// their own timing.
				r.resumeAt = y is WaitForSeconds w ? Time.time + w.seconds : 0f;
				r.wait = y as Coroutine;
				return;
			}
			Finish(r);
		}
		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r)) continue;
				if (r.owner.destroyed || !r.owner.go.activeInHierarchy) { Finish(r); continue; }
				if (r.wait != null && !r.wait.done) continue;
				if (r.resumeAt > Time.time) continue;
				Advance(r);
			}
		}

		// ---- Destroy ----
		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (t > 0) timed.Add(new TimedDestroy { target = obj, due = Time.time + t });
			else if (!pending.Contains(obj)) pending.Add(obj);
		}
		internal static void FlushDestroys()
		{
			while (pending.Count > 0)
			{
				Object o = pending[0];
				pending.RemoveAt(0);
				DestroyNow(o);
			}
		}
		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform c in go.transform.children.ToArray()) DestroyNow(c.gameObject);
				foreach (Component c in go.components.ToArray()) Kill(c);
				go.destroyed = true;
				Transform p = go.transform.parentTransform;
				if (!ReferenceEquals(p, null)) p.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Transform tr) DestroyNow(tr.gameObject);
			else if (obj is Component comp) { Kill(comp); comp.go.components.Remove(comp); }
			else obj.destroyed = true;
		}
		static void Kill(Component c)
		{
			// Only OnDestroy is sent, with no OnDisable before it, whereas Unity first sends
			// OnDisable to an enabled behaviour on an active object.
			if (awoken.Contains(c)) Send(c, "OnDestroy");
			c.destroyed = true;
			awoken.Remove(c); started.Remove(c);
			if (c is MonoBehaviour mb) { CancelInvoke(mb, null); routines.RemoveAll(r => ReferenceEquals(r.owner, mb)); }
		}
		internal static void Keep(Object obj)
		{
			if (obj is Component c) obj = c.gameObject;
			// The mark goes on the root of whatever object is passed, unlike Unity's
			// DontDestroyOnLoad, which only works on root objects and warns otherwise.
			if (obj is GameObject go) go.transform.root.gameObject.kept = true;
		}
		internal static void UnloadScene()
		{
			foreach (GameObject root in Roots())
				if (!root.kept) DestroyNow(root);
			pending.RemoveAll(o => o.destroyed);
			timed.RemoveAll(d => d.target.destroyed);
		}
		internal static void BroadcastAll(string message, params object[] args)
		{
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed) Send(c, message, args);
		}
	}
}
