// Stand-in for Unity's engine (UnityEngine): PlayerPrefs, kept in a file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null) Load();
				return values;
			}
		}

		internal static void Load()
		{
			var path = FilePath;
			values = File.Exists(path)
				? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)) ?? new Dictionary<string, object>()
				: new Dictionary<string, object>();
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			return Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		}

		public static void DeleteAll() { Values.Clear(); }

		/// <summary>
		/// The file is written only when Save is called; Unity also writes the preferences when the
		/// application quits, and it keeps them in the platform's own store, not in a file under
		/// persistentDataPath.
		/// </summary>
		public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values)); }
	}
}
