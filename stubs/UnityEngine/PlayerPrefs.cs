// Part of the stand-in of the Unity engine (state only): PlayerPrefs, kept in one JSON file in a folder set by the host or a test.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// Where the file lives; it is read again when this changes.
		public static string folder = "save";
		static string loadedFolder;
		static Dictionary<string, object> values;

		static string file { get { return Path.Combine(folder, "PlayerPrefs.json"); } }

		static Dictionary<string, object> data()
		{
			if (values == null || loadedFolder != folder) {
				loadedFolder = folder;
				values = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file)) : null;
				if (values == null) values = new Dictionary<string, object>();
			}
			return values;
		}

		static object get(string key) { object v; data().TryGetValue(key, out v); return v; }
		static void set(string key, object v) { data()[key] = v; Save(); }

		public static void Save()
		{
			Directory.CreateDirectory(folder);
			File.WriteAllText(file, JsonConvert.SerializeObject(data(), Formatting.Indented));
		}

		public static bool HasKey(string key) { return data().ContainsKey(key); }

		public static void SetString(string key, string value) { set(key, value); }
		public static string GetString(string key) { return get(key) as string ?? string.Empty; }
	}
}
