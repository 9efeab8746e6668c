// Stand-in for Unity's serializer: reads prefabs, scenes and ScriptableObject assets from the plain XML format of
// shared/DESIGN.md, and deep-copies object trees for Instantiate (Cloner), remapping references inside the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;

namespace UnityEngine.StandIn
{
	internal static class Serial
	{
		static readonly Dictionary<Type, List<FieldInfo>> fields = new Dictionary<Type, List<FieldInfo>>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		// The fields Unity would serialize: public or [SerializeField], of a serializable type, inherited ones too.
		internal static List<FieldInfo> Fields(Type type)
		{
			if (fields.TryGetValue(type, out List<FieldInfo> list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0 && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType))
						list.Add(f);
			fields[type] = list;
			return list;
		}

		/// <summary>
		/// Unlike Unity, this accepts a plain class or a custom struct without [Serializable]. It
		/// also accepts a list or array whose items are lists or arrays, which Unity does not
		/// serialize.
		/// </summary>
		internal static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t == typeof(string) || t.IsEnum || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
			return IsPlainClass(t);
		}
		static bool IsPlainClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t != typeof(object)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System")) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}
		internal static Type ItemType(Type t) { return t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : null; }

		internal static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type found)) return found;
			if (types.Count == 0)   // the game's assembly may not be loaded yet: load what sits beside the host
				foreach (string dll in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
					try { Assembly.Load(AssemblyName.GetAssemblyName(dll)); } catch (Exception) { }
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a.IsDynamic || a.FullName.StartsWith("System") || a.FullName.StartsWith("Microsoft") || a.FullName.StartsWith("xunit")) continue;
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
				foreach (Type t in all)
					if (t != null && t.Name == name && !t.IsNested && (found == null || typeof(Object).IsAssignableFrom(t))) found = t;
			}
			return types[name] = found;
		}

		internal static object New(Type t) { return Activator.CreateInstance(t, true); }

		// Unity's defaults for what a file leaves out: "" for strings, empty lists, new serializable classes.
		internal static void Fill(object o, int depth)
		{
			// Filling stops below depth 7 here, while Unity's own nesting limit for serializable
			// classes is 10 levels.
			if (depth > 7) return;
			foreach (FieldInfo f in Fields(o.GetType()))
			{
				if (f.GetValue(o) != null || typeof(Object).IsAssignableFrom(f.FieldType) || f.FieldType.IsValueType) continue;
				if (f.FieldType == typeof(string)) f.SetValue(o, "");
				else if (f.FieldType.IsArray) f.SetValue(o, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else { object v = New(f.FieldType); if (!f.FieldType.IsGenericType) Fill(v, depth + 1); f.SetValue(o, v); }
			}
		}

		internal static object Parse(string text, Type t)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (t == typeof(string)) return text;
			if (t.IsEnum) return Enum.Parse(t, text.Trim());
			if (t == typeof(bool)) return bool.Parse(text.Trim());
			if (t.IsPrimitive) return Convert.ChangeType(text.Trim(), t, inv);
			float[] n = Array.ConvertAll(text.Split(','), s => float.Parse(s.Trim(), inv));
			if (t == typeof(Vector2)) return new Vector2(n[0], n[1]);
			if (t == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
			if (t == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
			if (t == typeof(Quaternion)) return Quaternion.Euler(n[0], n[1], n[2]);
			throw new FormatException("cannot read '" + text + "' as " + t.Name);
		}
	}

	internal class Loader
	{
		class Pending { public object target; public FieldInfo field; public string paths; }
		readonly List<GameObject> tops = new List<GameObject>();
		readonly List<Pending> refs = new List<Pending>();
		readonly string file;
		Loader(string file) { this.file = file; }

		internal static Object LoadAsset(string path)
		{
			Loader l = new Loader(path);
			XElement root = XDocument.Load(path).Root;
			if (root.Name.LocalName == "GameObject")
			{
				GameObject go = l.ReadObject(root, null);
				l.Resolve();
				return go;
			}
			Type t = Serial.FindType(root.Name.LocalName) ?? throw new Exception(path + ": unknown asset type " + root.Name);
			Object asset = (Object)Serial.New(t);
			asset.name = System.IO.Path.GetFileNameWithoutExtension(path);
			l.ReadFields(asset, root);
			l.Resolve();
			return asset;
		}

		internal static void LoadScene(string path)
		{
			Loader l = new Loader(path);
			foreach (XElement e in XDocument.Load(path).Root.Elements("GameObject")) l.ReadObject(e, null);
			l.Resolve();
			World.Spawn(l.tops);
		}

		GameObject ReadObject(XElement e, Transform parent)
		{
			GameObject go = new GameObject((string)e.Attribute("name") ?? "GameObject", false);
			if (parent == null) tops.Add(go); else go.transform.SetParent(parent, false);
			go.activeSelfValue = (string)e.Attribute("active") != "false";
			Transform tr = go.transform;
			if (e.Attribute("localPosition") != null) tr.localPosition = (Vector3)Serial.Parse((string)e.Attribute("localPosition"), typeof(Vector3));
			if (e.Attribute("localScale") != null) tr.localScale = (Vector3)Serial.Parse((string)e.Attribute("localScale"), typeof(Vector3));
			if (e.Attribute("localEulerAngles") != null) tr.localEulerAngles = (Vector3)Serial.Parse((string)e.Attribute("localEulerAngles"), typeof(Vector3));
			foreach (XElement c in e.Elements())
			{
				if (c.Name == "GameObject") { ReadObject(c, go.transform); continue; }
				Type t = Serial.FindType(c.Name.LocalName);
				if (t == null || !typeof(Component).IsAssignableFrom(t)) throw new Exception(file + ": unknown component " + c.Name);
				Component comp;
				if (typeof(Transform).IsAssignableFrom(t)) { go.ReplaceTransform((Transform)Serial.New(t)); comp = go.transform; }
				else { comp = (Component)Serial.New(t); go.Attach(comp); }
				if (comp is Behaviour b && c.Attribute("enabled") != null) b.enabledValue = (string)c.Attribute("enabled") != "false";
				ReadFields(comp, c);
			}
			foreach (Component comp in go.components.ToArray())
				foreach (object a in comp.GetType().GetCustomAttributes(typeof(RequireComponent), true))
				{
					// Only the first type named by RequireComponent is read, though Unity's
					// attribute can name up to three. Missing components are also added at load
					// here, whereas Unity adds them when the component is added in the editor or
					// through AddComponent.
					Type need = ((RequireComponent)a).m_Type0;
					if (go.GetComponent(need) == null && !need.IsAbstract) { Component add = (Component)Serial.New(need); go.Attach(add); Serial.Fill(add, 0); }
				}
			return go;
		}

		void ReadFields(object target, XElement e)
		{
			Type type = target.GetType();
			foreach (XAttribute a in e.Attributes())
			{
				string n = a.Name.LocalName;
				if (n == "enabled" && target is Behaviour) continue;
				FieldInfo f = Serial.Fields(type).Find(x => x.Name == n);
				if (f != null) { SetFromText(target, f, a.Value); continue; }
				// Unlike Unity's serializer, an attribute that names no serialized field may set
				// any property that has a setter, public or not.
				PropertyInfo p = type.GetProperty(n, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (p == null || p.GetSetMethod(true) == null) throw new Exception(file + ": " + type.Name + " has no field " + n);
				p.SetValue(target, Serial.Parse(a.Value, p.PropertyType));
			}
			foreach (XElement c in e.Elements())
			{
				FieldInfo f = Serial.Fields(type).Find(x => x.Name == c.Name.LocalName) ?? throw new Exception(file + ": " + type.Name + " has no field " + c.Name);
				f.SetValue(target, ReadValue(c, f.FieldType));
			}
			Serial.Fill(target, 0);
		}

		void SetFromText(object target, FieldInfo f, string text)
		{
			Type t = f.FieldType, item = Serial.ItemType(t);
			bool isRef = typeof(Object).IsAssignableFrom(t) || (item != null && typeof(Object).IsAssignableFrom(item));
			if (isRef) { refs.Add(new Pending { target = target, field = f, paths = text }); return; }
			f.SetValue(target, item != null ? SplitList(t, text, part => Serial.Parse(part, item)) : Serial.Parse(text, t));
		}

		object ReadValue(XElement c, Type t)
		{
			Type item = Serial.ItemType(t);
			if (item != null)
			{
				List<XElement> items = new List<XElement>(c.Elements());
				IList list = MakeList(t, items.Count);
				for (int i = 0; i < items.Count; i++) list[i] = ReadItem(items[i], item);
				return list;
			}
			if (typeof(Object).IsAssignableFrom(t))
			{
				foreach (XElement inner in c.Elements()) return ReadItem(inner, t);
				return null;
			}
			return ReadItem(c, t);
		}

		object ReadItem(XElement e, Type t)
		{
			if (t == typeof(string) || t.IsPrimitive || t.IsEnum) return Serial.Parse((string)e.Attribute("value") ?? e.Value, t);
			Type actual = Serial.FindType(e.Name.LocalName);
			if (actual == null || !t.IsAssignableFrom(actual)) actual = t;
			object o = Serial.New(actual);
			if (o is Object u && e.Attribute("name") == null) u.name = "";
			ReadFields(o, e);
			return o;
		}

		static IList MakeList(Type t, int n)
		{
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), n);
			IList list = (IList)Serial.New(t);
			for (int i = 0; i < n; i++) list.Add(null);
			return list;
		}
		// A list or array from comma-separated parts.
		static IList SplitList(Type t, string text, Func<string, object> read)
		{
			string[] parts = text.Length == 0 ? new string[0] : text.Split(',');
			IList list = MakeList(t, parts.Length);
			for (int i = 0; i < parts.Length; i++) list[i] = read(parts[i]);
			return list;
		}

		void Resolve()
		{
			foreach (Pending p in refs)
			{
				Type t = p.field.FieldType, item = Serial.ItemType(t);
				p.field.SetValue(p.target, item == null ? Find(p.paths, t) : SplitList(t, p.paths, part => Find(part.Trim(), item)));
			}
		}

		// A reference: "res:<path>" (an asset) or a path from the file's top ("Manager/Story/Commend").
		Object Find(string path, Type t)
		{
			if (path.Length == 0) return null;
			if (path.StartsWith("res:")) return Resources.Load(path.Substring(4), t) ?? throw new Exception(file + ": no resource " + path);
			string[] parts = path.Split(new[] { '/' }, 2);
			GameObject top = tops.Find(g => g.name == parts[0]) ?? throw new Exception(file + ": no object " + path);
			Transform tr = parts.Length == 1 ? top.transform : top.transform.Find(parts[1]);
			if (tr == null) throw new Exception(file + ": no object " + path);
			Object found = t == typeof(GameObject) ? tr.gameObject : t == typeof(Object) ? tr.gameObject : (Object)tr.gameObject.GetComponent(t);
			return found ?? throw new Exception(file + ": " + path + " has no " + t.Name);
		}
	}

	internal static class Cloner
	{
		internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, Vector3? position)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is ScriptableObject so)
			{
				Object copy = (Object)Serial.New(so.GetType());
				copy.name = so.name + "(Clone)";
				CopyFields(so, copy, new Dictionary<Object, Object>());
				return copy;
			}
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, map);
			clone.name = source.name + "(Clone)";
			if (parent != null) clone.transform.SetParent(parent, worldPositionStays);
			if (position.HasValue) { clone.transform.position = position.Value; clone.transform.localEulerAngles = Vector3.zero; }
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component) CopyFields(p.Key, p.Value, map);
			World.Spawn(new List<GameObject> { clone });
			return original is Component ? map[original] : clone;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, false);
			go.activeSelfValue = src.activeSelfValue;
			map[src] = go;
			foreach (Component c in src.components)
			{
				if (c.destroyed) continue;
				Component copy;
				if (c is Transform)
				{
					if (c.GetType() != typeof(Transform)) go.ReplaceTransform((Transform)Serial.New(c.GetType()));
					copy = go.transform;
					copy.transform.localPosition = src.transform.localPosition;
					copy.transform.localScale = src.transform.localScale;
					copy.transform.localEulerAngles = src.transform.localEulerAngles;
				}
				else { copy = (Component)Serial.New(c.GetType()); go.Attach(copy); }
				if (c is Behaviour b) ((Behaviour)copy).enabledValue = b.enabledValue;
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children)
				if (!child.destroyed) CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Serial.Fields(from.GetType())) f.SetValue(to, Copy(f.GetValue(from), map));
		}

		static object Copy(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object u) return map.TryGetValue(u, out Object m) ? m : u;
			if (v is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Copy(a.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list)
			{
				IList copy = (IList)Serial.New(v.GetType());
				foreach (object x in list) copy.Add(Copy(x, map));
				return copy;
			}
			object o = Serial.New(v.GetType());
			CopyFields(v, o, map);
			return o;
		}
	}
}
