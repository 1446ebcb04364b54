// Stand-in for the Unity engine (UnityEngine.PlayerPrefs): ints, floats and strings, written to a file on Save and on quit, so a save outlives the run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string[]> values;
		static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");

		// Where the prefs are kept; the host or a test may point it elsewhere (null keeps them in memory only).
		public static string FilePath
		{
			get { return path; }
			set
			{
				path = value;
				values = null;
			}
		}

		static Dictionary<string, string[]> Values
		{
			get
			{
				if (values == null)
					values = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path)) : new Dictionary<string, string[]>();
				return values;
			}
		}

		static void Set(string key, string type, string value) { Values[key] = new[] { type, value }; }

		static string Get(string key, string type) { return Values.TryGetValue(key, out string[] v) && v[0] == type ? v[1] : null; }

		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }

		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }

		public static void SetString(string key, string value) { Set(key, "string", value); }

		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "int"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }

		public static float GetFloat(string key, float defaultValue = 0f) { string v = Get(key, "float"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }

		public static string GetString(string key, string defaultValue = "") { return Get(key, "string") ?? defaultValue; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			if (path != null && values != null)
				File.WriteAllText(path, JsonSerializer.Serialize(values));
		}
	}
}
