// Part of the stand-in of the Unity engine: the scene, the life cycle of behaviours, the frame loop,
// Instantiate and Destroy. The host (stubs/UnityPlayer, or a test) builds scenes and calls step().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Scene objects in creation order (oldest first).
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Object> destroyQueue = new List<Object>();
		internal static bool loadingAsset;
		internal static string pendingLevel;

		// Every exception thrown in a message, printed and kept, as Unity's console does.
		public static List<Exception> exceptions = new List<Exception>();
		// Builds a scene by name: set by the host.
		public static Action<string> sceneLoader;
		public static bool quitRequested;
		public static string loadedLevel;

		public static IEnumerable<GameObject> sceneObjects { get { return objects.Where(o => !o.destroyed); } }

		// A new, empty world: what a fresh start of the player has.
		public static void reset()
		{
			objects.Clear();
			destroyQueue.Clear();
			exceptions.Clear();
			pendingLevel = null;
			loadedLevel = null;
			quitRequested = false;
			Time.reset();
			Input.reset();
			Application.reset();
			Resources.clearCache();
			Random.InitState(1);
		}

		internal static void register(GameObject go) { objects.Add(go); }

		public static void loadLevel(string name)
		{
			foreach (GameObject go in objects.ToArray()) {
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) destroyNow(go);
			}
			loadedLevel = name;
			if (sceneLoader != null) sceneLoader(name);
			processDestroys();
		}

		// One frame: Start for the newly enabled, Update, OnGUI; then the destroys and a level load.
		public static void step()
		{
			Time.beginFrame();
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray()) {
					if (c is Behaviour) live.Add((Behaviour)c);
				}
			}
			foreach (Behaviour b in live) {
				if (!b.started && eligible(b)) {
					if (!b.awoken) awake(b);
					b.started = true;
					send(b, "Start");
				}
			}
			// Only Start, Update and OnGUI are sent here, with OnGUI once a frame; Unity also
			// sends LateUpdate after all Updates and calls OnGUI once per GUI event, which can be
			// several times a frame.
			foreach (Behaviour b in live) if (b.started && eligible(b)) send(b, "Update");
			foreach (Behaviour b in live) if (b.started && eligible(b)) send(b, "OnGUI");
			processDestroys();
			Input.endFrame();
			Time.endFrame();
			if (pendingLevel != null) {
				string n = pendingLevel;
				pendingLevel = null;
				loadLevel(n);
			}
		}

		static bool eligible(Behaviour b) { return !b.destroyed && b.enabled && b.go != null && !b.go.destroyed && b.go.activeInHierarchy; }

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static MethodInfo method(Type t, string name, Type[] args)
		{
			string key = t.FullName + ":" + name + ":" + args.Length;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type x = t; x != null && x != typeof(Behaviour); x = x.BaseType) {
				m = x.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
				if (m != null) break;
			}
			methods[key] = m;
			return m;
		}

		// Calls a message on a component if it has it; an exception is printed and kept, and the frame goes on.
		public static void send(Component c, string name, params object[] args)
		{
			MethodInfo m = method(c.GetType(), name, args.Select(a => a.GetType()).ToArray());
			if (m == null) return;
			try {
				m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				report(e.InnerException);
			}
		}

		public static void report(Exception e)
		{
			exceptions.Add(e);
			Console.Error.WriteLine(e.ToString());
		}

		static void awake(Component c)
		{
			c.awoken = true;
			send(c, "Awake");
		}

		internal static void awakeIfActive(Component c)
		{
			if (!c.awoken && !c.destroyed && c.go != null && !c.go.isAsset && c.go.activeInHierarchy) awake(c);
		}

		// An object became active in the hierarchy: its components that never woke, wake.
		internal static void activated(GameObject go)
		{
			if (go.isAsset || go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) awakeIfActive(c);
			foreach (Transform ch in go.transform.children.ToArray()) activated(ch.gameObject);
		}

		internal static GameObject find(string name)
		{
			foreach (GameObject go in objects) {
				if (!go.destroyed && go.activeInHierarchy && go.name == name) return go;
			}
			return null;
		}

		internal static void dontDestroy(Object o)
		{
			GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
			// Whatever object is given, its whole root is kept here; Unity's DontDestroyOnLoad
			// works only on root objects and components on them, and only warns for others.
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		internal static void destroy(Object o)
		{
			if (!Object.isNull(o) && !destroyQueue.Contains(o)) destroyQueue.Add(o);
		}

		static void processDestroys()
		{
			while (destroyQueue.Count > 0) {
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				destroyNow(o);
			}
		}

		static void destroyNow(Object o)
		{
			// No OnDisable or OnDestroy is sent to destroyed behaviours here, while Unity sends
			// both.
			if (Object.isNull(o)) return;
			if (o is GameObject) {
				GameObject go = (GameObject)o;
				foreach (Transform ch in go.transform.children.ToArray()) destroyNow(ch.gameObject);
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
			} else if (o is Component && !(o is Transform)) {
				Component c = (Component)o;
				c.destroyed = true;
				if (c.go != null) c.go.components.Remove(c);
			} else {
				// A Transform passed to Destroy is only flagged here; Unity refuses to destroy a
				// Transform and logs an error.
				o.destroyed = true;
			}
		}

		//---------------------------------------------------------------- Instantiate

		internal static Object instantiate(Object original)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = cloneTree(src, null, map, loadingAsset);
			clone.name = src.name + "(Clone)";
			if (!clone.isAsset) activated(clone);
			return map[original];
		}

		// Copies a hierarchy: new objects and components, fields copied, references inside it pointing at the copies.
		internal static GameObject cloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, bool asset)
		{
			List<GameObject> made = new List<GameObject>();
			GameObject root = makeTree(src, parent, map, asset, made);
			foreach (GameObject orig in made) {
				GameObject go = (GameObject)map[orig];
				for (int i = 0; i < orig.components.Count; i++) copyFields(orig.components[i], go.components[i], map);
			}
			return root;
		}

		static GameObject makeTree(GameObject src, Transform parent, Dictionary<Object, Object> map, bool asset, List<GameObject> made)
		{
			GameObject go = new GameObject(src.name, src.transform is RectTransform, asset);
			go.tag = src.tag;
			if (!src.activeSelf) go.setActiveQuiet(false);
			map[src] = go;
			made.Add(src);
			map[src.transform] = go.transform;
			if (parent != null) {
				go.transform.parentT = parent;
				parent.children.Add(go.transform);
			}
			foreach (Component c in src.components) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.attach(n);
				map[c] = n;
			}
			foreach (Transform ch in src.transform.children) makeTree(ch.gameObject, go.transform, map, asset, made);
			return go;
		}

		static bool engineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

		internal static bool serialized(FieldInfo f, bool engine)
		{
			if (f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			return engine || f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		internal static void copyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType) {
				bool engine = engineType(t);
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (!serialized(f, engine)) continue;
					f.SetValue(to, remap(f.GetValue(from), map));
				}
			}
		}

		static object remap(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			if (v is Object) {
				Object m;
				return map.TryGetValue((Object)v, out m) ? m : v;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
			if (v is Array) {
				Array a = (Array)v;
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(remap(a.GetValue(i), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(remap(e, map));
				return n;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null) {
				object n = Activator.CreateInstance(t);
				copyFields(v, n, map);
				return n;
			}
			// Any other reference, such as a Dictionary or a class without Serializable, is shared
			// by the original and the clone here. Unity does not serialize such fields, so its
			// clone keeps what its own field initializers give.
			return v;
		}
	}
}
