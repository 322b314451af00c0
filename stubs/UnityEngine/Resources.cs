// Part of the stand-in of the Unity engine: Resources. A prefab is a JSON file (<path>.json), a text asset a
// <path>.txt file, under the resources folder (src/Assets/Resources); art and sound are blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		/// <summary>
		/// A writable field in this stub; in Unity, text is a read-only property filled from the
		/// asset.
		/// </summary>
		public string text = string.Empty;
	}

	public static class Resources
	{
		// The resources folder; found beside the program or above the working folder when not set.
		public static string root;
		static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		internal static void clearCache() { cache.Clear(); }

		static string folder()
		{
			if (root != null) return root;
			string beside = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (Directory.Exists(beside)) return root = beside;
			for (DirectoryInfo d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent) {
				string p = Path.Combine(d.FullName, "src", "Assets", "Resources");
				if (Directory.Exists(p)) return root = p;
			}
			return root = beside;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type t)
		{
			string key = t.Name + ":" + path;
			Object o;
			if (cache.TryGetValue(key, out o) && o) return o;
			string f = Path.Combine(folder(), path);
			if ((t == typeof(Object) || t == typeof(GameObject)) && File.Exists(f + ".json")) {
				o = new PrefabLoader().load(path, f + ".json");
			} else if ((t == typeof(Object) || t == typeof(TextAsset)) && File.Exists(f + ".txt")) {
				o = new TextAsset { text = File.ReadAllText(f + ".txt"), name = Path.GetFileName(path) };
			} else if (isArt(t)) {
				// Art types never need a file here: a blank placeholder named after the path comes
				// back, where Unity returns null for an asset that is missing.
				o = placeholder(t, path);
			} else {
				// A component type such as Transform ends here even when a prefab file exists, so
				// it gives null; Unity returns that component from the prefab's root object.
				Debug.LogWarning("Resources.Load: nothing at " + path);
				return null;
			}
			cache[key] = o;
			return o;
		}

		/// <summary>
		/// Unity loads every asset of type T in the folder at path; this stub returns a one-element
		/// array holding Load&lt;T&gt; of the path itself, which is null when nothing is there.
		/// </summary>
		public static T[] LoadAll<T>(string path) where T : Object { return new T[] { Load<T>(path) }; }

		internal static bool isArt(Type t)
		{
			return typeof(Object).IsAssignableFrom(t) && t != typeof(Object) && t != typeof(GameObject)
				&& t != typeof(TextAsset) && !typeof(Component).IsAssignableFrom(t) && !t.IsAbstract;
		}
		internal static Object placeholder(Type t, string name)
		{
			Object o = (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}
	}

	// Builds a prefab asset from its JSON file (format: see DESIGN.md, "Prefab files").
	class PrefabLoader
	{
		GameObject root;
		List<Action> late = new List<Action>();

		public GameObject load(string path, string file)
		{
			bool was = EngineHost.loadingAsset;
			EngineHost.loadingAsset = true;
			try {
				root = build(JObject.Parse(File.ReadAllText(file)), Path.GetFileName(path), null, null, 0);
				foreach (Action a in late) a();
			} finally {
				EngineHost.loadingAsset = was;
			}
			return root;
		}

		static Type findType(string name)
		{
			foreach (string n in new string[] { name, "UnityEngine." + name, "UnityEngine.UI." + name }) {
				Type t = Type.GetType(n + ", UnityEngine") ?? Type.GetType(n + ", Assembly-CSharp");
				if (t != null) return t;
			}
			throw new Exception("prefab: unknown component type " + name);
		}

		GameObject build(JObject d, string defaultName, Transform parent, Type need, int depth)
		{
			GameObject go;
			if (d["prefab"] != null) {
				GameObject src = (GameObject)Resources.Load((string)d["prefab"], typeof(GameObject));
				go = EngineHost.cloneTree(src, parent, new Dictionary<Object, Object>(), true);
				go.name = (string)d["name"] ?? (parent == null ? src.name : defaultName);
			} else {
				JArray comps = d["components"] as JArray ?? new JArray();
				bool rect = comps.Any(c => (string)c["type"] == "RectTransform");
				go = new GameObject((string)d["name"] ?? defaultName, rect, true);
				if (parent != null) {
					go.tr.parentT = parent;
					parent.children.Add(go.tr);
				}
				List<KeyValuePair<Component, JObject>> fields = new List<KeyValuePair<Component, JObject>>();
				foreach (JObject c in comps) {
					Type t = findType((string)c["type"]);
					Component comp = typeof(Transform).IsAssignableFrom(t) ? go.tr : go.AddComponent(t);
					if (c["enabled"] != null && comp is Behaviour) ((Behaviour)comp).enabled = (bool)c["enabled"];
					fields.Add(new KeyValuePair<Component, JObject>(comp, c));
				}
				if (need != null && need != typeof(GameObject) && go.GetComponent(need) == null) {
					fields.Add(new KeyValuePair<Component, JObject>(go.AddComponent(need), new JObject()));
				}
				foreach (JObject ch in (d["children"] as JArray ?? new JArray())) build(ch, "GameObject", go.tr, null, depth);
				foreach (KeyValuePair<Component, JObject> kv in fields) setFields(kv.Key, kv.Value, depth);
			}
			if (d["active"] != null) go.setActiveQuiet((bool)d["active"]);
			if (d["tag"] != null) go.tag = (string)d["tag"];
			if (d["position"] != null) go.tr.localPosition = (Vector3)value(d["position"], typeof(Vector3), go, "position", depth);
			if (d["rotation"] != null) go.tr.localEulerAngles = (Vector3)value(d["rotation"], typeof(Vector3), go, "rotation", depth);
			if (d["scale"] != null) go.tr.localScale = (Vector3)value(d["scale"], typeof(Vector3), go, "scale", depth);
			return go;
		}

		static IEnumerable<FieldInfo> fieldsOf(Type t)
		{
			for (; t != null && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (EngineHost.serialized(f, t.Assembly == typeof(Object).Assembly)) yield return f;
				}
			}
		}

		void setFields(Component comp, JObject d, int depth)
		{
			bool script = comp.GetType().Assembly != typeof(Object).Assembly;
			foreach (FieldInfo f in fieldsOf(comp.GetType())) {
				// A field named "type" is written "_type": "type" names the component.
				JToken tok = d[f.Name == "type" ? "_type" : f.Name];
				if (tok != null) {
					FieldInfo ff = f;
					object v = value(tok, f.FieldType, comp.gameObject, f.Name, depth);
					if (v is Deferred) late.Add(() => ff.SetValue(comp, ((Deferred)v).get()));
					else f.SetValue(comp, v);
				} else if (script && f.IsPublic && !f.IsDefined(typeof(HideInInspector), true) && f.GetValue(comp) == null && depth < 4) {
					// A public reference left out of the file is wired up like a Unity prefab: a fresh child, or blank art.
					if (f.FieldType.IsArray && isRef(f.FieldType.GetElementType())) f.SetValue(comp, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (isRef(f.FieldType)) f.SetValue(comp, fresh(f.FieldType, comp.gameObject, f.Name, depth + 1));
				}
			}
		}

		static bool isRef(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || Resources.isArt(t); }

		object fresh(Type t, GameObject owner, string name, int depth)
		{
			if (Resources.isArt(t)) return Resources.placeholder(t, name);
			GameObject g = build(new JObject(), name, owner.tr, t, depth);
			return t == typeof(GameObject) ? (object)g : g.GetComponent(t);
		}

		// The value of a field from its JSON; a reference by path ("@a/b") is returned as a deferred getter.
		object value(JToken tok, Type t, GameObject owner, string name, int depth)
		{
			if (tok.Type == JTokenType.Null) return null;
			if (tok.Type == JTokenType.String && ((string)tok).StartsWith("@") && isRef(t)) {
				string p = ((string)tok).Substring(1);
				Func<object> get = () => {
					Transform tr = root.tr;
					foreach (string part in p.Split('/', StringSplitOptions.RemoveEmptyEntries)) {
						tr = tr.Find(part) ?? throw new Exception("prefab: no object at @" + p);
					}
					return t == typeof(GameObject) ? (object)tr.gameObject : t == typeof(Transform) ? tr : tr.gameObject.GetComponent(t);
				};
				return new Deferred { get = get };
			}
			if (t == typeof(string)) return (string)tok;
			if (t.IsEnum) return tok.Type == JTokenType.String ? Enum.Parse(t, (string)tok) : Enum.ToObject(t, (int)tok);
			if (t.IsPrimitive) return Convert.ChangeType(((JValue)tok).Value, t);
			if (isRef(t)) {
				if (Resources.isArt(t)) return Resources.placeholder(t, tok.Type == JTokenType.String ? (string)tok : name);
				GameObject g = build((JObject)tok, name, owner.tr, t, depth + 1);
				return t == typeof(GameObject) ? (object)g : g.GetComponent(t);
			}
			if (t.IsArray) {
				Type et = t.GetElementType();
				if (tok.Type == JTokenType.Integer) {
					Array a = Array.CreateInstance(et, (int)tok);
					for (int i = 0; i < a.Length; i++) a.SetValue(fresh(et, owner, name + i, depth + 1), i);
					return a;
				}
				JArray ja = (JArray)tok;
				Array arr = Array.CreateInstance(et, ja.Count);
				for (int i = 0; i < ja.Count; i++) {
					object v = value(ja[i], et, owner, name + i, depth);
					if (v is Deferred) { int k = i; late.Add(() => arr.SetValue(((Deferred)v).get(), k)); }
					else arr.SetValue(v, i);
				}
				return arr;
			}
			if (t.IsValueType && tok is JArray) {
				float[] n = ((JArray)tok).Select(x => (float)x).ToArray();
				ConstructorInfo c = t.GetConstructors().First(k => k.GetParameters().Length == n.Length);
				return c.Invoke(n.Cast<object>().ToArray());
			}
			return tok.ToObject(t);
		}

		class Deferred
		{
			public Func<object> get;
		}
	}
}
