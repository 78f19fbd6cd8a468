// Test helper: starts the example host's scene as a person would, on a save of their own.
using System;
using System.Globalization;
using System.Reflection;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Start
{
	// save: "Key=value" pairs split by spaces; the system language is Japanese or English.
	public static void Scene(string scene, int n = 0, string save = "", bool japanese = false)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(japanese ? "ja-JP" : "en-US");
		string path = Path.GetTempFileName();
		File.WriteAllText(path, save.Replace(' ', '\n'));
		PlayerPrefs.Use(path);
		// A new run: the statics start again as their initializers set them.
		foreach (FieldInfo f in typeof(GlobalParam).GetFields()) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		GlobalParam.langage = Application.systemLanguage == SystemLanguage.Japanese ? 0 : 1;
		GlobalParam.haveGold = PlayerPrefs.GetInt("HaveGold");
		GlobalParam.countryLevel = PlayerPrefs.GetInt("CountryLevel");
		GlobalParam.playerPartyNum = 6;
		GetState.GetUnitData();
		GetState.haveItemDataList.Clear();
		Scenes.Load(scene, n);
	}

	// Runs a person's commands; returns what they print.
	public static string Run(params string[] commands)
	{
		return string.Join("\n", commands.Select(Program.Execute).Where(s => s.Length > 0));
	}

	public static T Get<T>(string address) where T : class { return Program.Find(address).GetComponent<T>(); }
	public static string Text(string address) { return Get<UILabel>(address).text; }
	public static bool Shown(string address) { return Program.Find(address).activeInHierarchy; }
}
