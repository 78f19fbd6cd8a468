// Stand-in for the engine's save store (not the engine): kept in memory; Save writes a plain text
// file of "key=value" lines, at the path of the environment variable PLAYERPREFS_FILE (default
// "playerprefs.txt" in the working folder), read back at start. A person may edit it between runs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static string path;

		static PlayerPrefs() { Use(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"); }

		// Host call: the save file to read now and to write on Save.
		public static void Use(string file)
		{
			path = file;
			ints.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.IndexOf('=');
				if (eq > 0 && int.TryParse(line.Substring(eq + 1).Trim(), out int v)) ints[line.Substring(0, eq).Trim()] = v;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static void DeleteAll() { ints.Clear(); }

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in ints) lines.Add(pair.Key + "=" + pair.Value);
			lines.Sort(StringComparer.Ordinal);
			File.WriteAllLines(path, lines);
		}
	}
}
