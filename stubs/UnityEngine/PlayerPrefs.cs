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

		// Ints are kept as long and floats as double, as they come back from the file.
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
		public static void DeleteKey(string key) { if (data().Remove(key)) Save(); }
		public static void DeleteAll() { data().Clear(); Save(); }

		public static void SetString(string key, string value) { set(key, value); }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { return get(key) as string ?? defaultValue; }

		public static void SetInt(string key, int value) { set(key, (long)value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v = get(key); return v is long ? (int)(long)v : defaultValue; }

		public static void SetFloat(string key, float value) { set(key, (double)value); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v = get(key); return v is double ? (float)(double)v : defaultValue; }
	}
}
