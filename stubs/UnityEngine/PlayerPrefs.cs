// Stand-in for Unity's engine: PlayerPrefs, a real store in a text file (env PLAYERPREFS, else PlayerPrefs.txt in
// the working folder). One key a line: type, key and value separated by tabs, with \ \t \n \r escaped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> store;

		static string FilePath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PLAYERPREFS");
				return string.IsNullOrEmpty(p) ? "PlayerPrefs.txt" : p;
			}
		}

		static Dictionary<string, object> Store
		{
			get
			{
				if (store == null)
					Load();
				return store;
			}
		}

		internal static void Load()
		{
			store = new Dictionary<string, object>();
			if (!File.Exists(FilePath))
				return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]), v = Unescape(parts[2]);
				if (parts[0] == "i")
					store[key] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (parts[0] == "f")
					store[key] = float.Parse(v, CultureInfo.InvariantCulture);
				else
					store[key] = v;
			}
		}

		static void Write()
		{
			StringBuilder sb = new StringBuilder();
			foreach (var e in Store)
			{
				string type = e.Value is int ? "i" : e.Value is float ? "f" : "s";
				string v = e.Value is float ? ((float)e.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(e.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(e.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		static void Set(string key, object value)
		{
			Store[key] = value;
			// Every change rewrites the whole file at once; Unity keeps changes in memory until
			// PlayerPrefs.Save or quit.
			Write();
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Store.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

		public static bool HasKey(string key)
		{
			return Store.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (Store.Remove(key))
				Write();
		}

		public static void DeleteAll()
		{
			Store.Clear();
			Write();
		}

		/// <summary>For the host's `prefs` command: every key and value, in key order.</summary>
		public static IEnumerable<KeyValuePair<string, object>> Entries()
		{
			List<KeyValuePair<string, object>> all = new List<KeyValuePair<string, object>>(Store);
			all.Sort((a, b) => string.CompareOrdinal(a.Key, b.Key));
			return all;
		}
	}
}
