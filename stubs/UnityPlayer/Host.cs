// The start: a console host that plays the Unity player's part. It builds the scenes the game loads (each a new
// GameData object plus the prefab that holds the scene), runs frames, passes on the user's taps and keys, and
// prints what changed on the screen (the texts of active Text components).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
	public class Host
	{
		// The prefab that holds each scene's content.
		public static Dictionary<string, string> scenes = new Dictionary<string, string> {
			{ "Home", "Prefabs/Home/Home" },
			{ "game", "Prefabs/main/game" },
			{ "test", "Prefabs/main/game" },
			{ "testHome", "Prefabs/main/testHome" },
		};

		public TextWriter output = Console.Out;
		Dictionary<string, string> shown = new Dictionary<string, string>();

		public static void Main(string[] args)
		{
			Host h = new Host();
			string first = h.options(args);
			h.start(first);
			string line;
			while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null) {
				h.command(line);
			}
		}

		// --platform NAME, --language NAME, --save FOLDER, --scene NAME, --netoff, --ranking URL; returns the first scene.
		public string options(string[] args)
		{
			string first = "Home";
			for (int i = 0; i < args.Length; i += 2) {
				if (args[i] == "--netoff") {
					GameData.NETOFF = true;
					i--;
					continue;
				}
				string v = args[i + 1];
				switch (args[i]) {
				case "--platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), v); break;
				case "--language": Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), v); break;
				case "--save": PlayerPrefs.folder = v; break;
				case "--scene": first = v; break;
				case "--ranking": SimpleRanking.url = v; break;
				default: throw new ArgumentException("unknown option " + args[i]);
				}
			}
			return first;
		}

		// A fresh start of the player on the first scene.
		public void start(string scene)
		{
			EngineHost.reset();
			EngineHost.sceneLoader = build;
			shown.Clear();
			EngineHost.loadLevel(scene);
			frames(1);
			printChanges();
		}

		static void build(string name)
		{
			string prefab;
			if (!scenes.TryGetValue(name, out prefab)) throw new ArgumentException("no scene " + name);
			UnityEngine.Object content = Resources.Load(prefab) ?? throw new ArgumentException("no prefab " + prefab + " for scene " + name);
			new GameObject("GameData").AddComponent<GameData>();
			GameObject g = (GameObject)UnityEngine.Object.Instantiate(content);
			g.name = name;
		}

		public void frames(int n)
		{
			for (int i = 0; i < n && !EngineHost.quitRequested; i++) EngineHost.step();
		}

		public void wait(float seconds)
		{
			int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
			frames((int)Math.Ceiling(seconds * fps - 0.0001f));
		}

		// The newest active object of that name, "(Clone)" ignored.
		public static GameObject find(string name)
		{
			return EngineHost.sceneObjects.LastOrDefault(o => o.activeInHierarchy && o.name.Replace("(Clone)", string.Empty) == name)
				?? throw new ArgumentException("no active object " + name);
		}

		static Component component(GameObject go, string type)
		{
			foreach (Component c in go.GetComponents<Component>()) {
				if (c.GetType().Name == type || c.GetType().FullName == type) return c;
			}
			throw new ArgumentException("no component " + type + " on " + go.name);
		}

		// Runs one command line; returns false on quit.
		public bool command(string line)
		{
			string[] w = line.Trim().Split(new char[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return true;
			try {
				switch (w[0]) {
				case "frames": frames(int.Parse(w[1])); break;
				case "wait": wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "call": call(w[1], w[2], w.Length > 3 ? w[3] : null); break;
				case "set": set(w[1], w[2], w.Length > 3 ? w[3] : string.Empty); break;
				case "get": output.WriteLine(get(w[1], w[2])); break;
				case "key": Input.pressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); frames(1); break;
				case "tap": tap(w[1]); break;
				case "swipe": swipe(w[1], w[2], float.Parse(w[3], CultureInfo.InvariantCulture)); break;
				case "screen": foreach (string t in texts().Values) output.WriteLine(t); return true;
				case "load": EngineHost.loadLevel(w[1]); frames(1); break;
				case "quit": EngineHost.quitRequested = true; return false;
				default: output.WriteLine("unknown command " + w[0]); return true;
				}
			} catch (Exception e) {
				output.WriteLine("error: " + e.Message);
			}
			printChanges();
			return !EngineHost.quitRequested;
		}

		// The tap on a button wired to that method.
		public void call(string obj, string method, string arg)
		{
			invoke(obj, method, arg);
			frames(1);
		}

		// A finger held down and moved dx pixels over 10 frames, the handler wired to the drag called each frame.
		public void swipe(string obj, string method, float dx)
		{
			Vector3 p = Input.mousePosition;
			Input.mouseButtonDown(0);
			for (int i = 0; i <= 10; i++) {
				Input.mousePosition = p + new Vector3(dx * i / 10, 0, 0);
				invoke(obj, method, null);
				frames(1);
			}
			Input.mouseButtonUp(0);
			frames(1);
			Input.mousePosition = p;
		}

		void invoke(string obj, string method, string arg)
		{
			int dot = method.LastIndexOf('.');
			Component c = component(find(obj), method.Substring(0, dot));
			string name = method.Substring(dot + 1);
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
				.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == (arg == null ? 0 : 1))
				?? throw new MissingMemberException(c.GetType().Name + "." + name);
			object[] args = arg == null ? new object[0] : new object[] { convert(arg, m.GetParameters()[0].ParameterType) };
			try {
				m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				EngineHost.report(e.InnerException);
			}
		}

		// Walks Component.member.path from an object; returns the owner of the last member and the member.
		static object walk(string obj, string path, out MemberInfo last)
		{
			string[] parts = path.Split('.');
			int i = 0;
			object cur = null;
			GameObject go = find(obj);
			for (int k = parts.Length - 1; k > 0 && cur == null; k--) {
				string type = string.Join(".", parts.Take(k));
				cur = go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == type || c.GetType().FullName == type);
				i = k;
			}
			if (cur == null) throw new ArgumentException("no component in " + path + " on " + obj);
			for (; i < parts.Length - 1; i++) cur = value(cur, member(cur, parts[i]));
			last = member(cur, parts[parts.Length - 1]);
			return cur;
		}

		static MemberInfo member(object o, string name)
		{
			const BindingFlags f = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
			return (MemberInfo)o.GetType().GetField(name, f) ?? o.GetType().GetProperty(name, f) ?? throw new MissingMemberException(o.GetType().Name + "." + name);
		}

		static object value(object o, MemberInfo m)
		{
			return m is FieldInfo ? ((FieldInfo)m).GetValue(o) : ((PropertyInfo)m).GetValue(o);
		}

		public string get(string obj, string path)
		{
			MemberInfo m;
			object o = walk(obj, path, out m);
			object v = value(o, m);
			return v is Array ? string.Join(",", ((Array)v).Cast<object>().Select(x => x == null ? "null" : x.ToString())) : Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		// Types into a field, moves a slider, or sets a value.
		public void set(string obj, string path, string text)
		{
			MemberInfo m;
			object o = walk(obj, path, out m);
			if (m is FieldInfo) ((FieldInfo)m).SetValue(o, convert(text, ((FieldInfo)m).FieldType));
			else ((PropertyInfo)m).SetValue(o, convert(text, ((PropertyInfo)m).PropertyType));
		}

		static object convert(string s, Type t)
		{
			if (t == typeof(string)) return s;
			if (t.IsEnum) return Enum.Parse(t, s);
			if (t == typeof(DateTime)) return DateTime.Parse(s, CultureInfo.InvariantCulture);
			return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
		}

		// A touch on that object: mouse down, then up, with the ray cast hitting it.
		public void tap(string obj)
		{
			Input.pointerTarget = find(obj);
			Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			Input.mouseButtonDown(0);
			frames(1);
			Input.mouseButtonUp(0);
			frames(1);
			Input.pointerTarget = null;
		}

		static string path(Transform t) { return t.parent == null ? t.gameObject.name : path(t.parent) + "/" + t.gameObject.name; }

		// Every active, enabled Text with something in it, by its object's path.
		public static Dictionary<string, string> texts()
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			foreach (GameObject go in EngineHost.sceneObjects.ToArray()) {
				if (!go.activeInHierarchy) continue;
				Text t = go.GetComponent<Text>();
				if (t != null && t.enabled && !string.IsNullOrEmpty(t.text)) {
					string k = path(go.transform);
					while (d.ContainsKey(k)) k += "'";
					d[k] = t.text;
				}
			}
			return d;
		}

		void printChanges()
		{
			Dictionary<string, string> now = texts();
			foreach (KeyValuePair<string, string> kv in now) {
				string old;
				if (!shown.TryGetValue(kv.Key, out old) || old != kv.Value) output.WriteLine(kv.Value);
			}
			shown = now;
		}
	}
}
