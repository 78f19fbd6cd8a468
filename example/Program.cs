// The example host: does the engine's part. It builds a scene from the game's classes, then reads
// a person's commands, one a line, and prints what the labels show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "Home";
		Scenes.Load(scene, args.Length > 1 ? int.Parse(args[1]) : 0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string result = Execute(line);
			if (result.Length > 0) Console.WriteLine(result);
		}
		// The engine writes the save when the game quits.
		PlayerPrefs.Save();
	}

	// Runs one command and returns what it prints.
	public static string Execute(string line)
	{
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		try
		{
			switch (w[0])
			{
				case "call": return Call(Find(w[1]), w[2], w.Skip(3).Select(int.Parse).ToArray());
				case "click": Find(w[1]).SendMessage("OnClick"); break;
				case "drag": Find(w[1]).transform.position += new Vector3(0, float.Parse(w[2]), 0); break;
				case "tap": World.Click(); break;
				case "wait": World.Step((int)Math.Round(float.Parse(w[1]) / Scenes.Frame), Scenes.Frame); return "";
				case "screen": Screen.width = int.Parse(w[1]); Screen.height = int.Parse(w[2]); break;
				case "show": return Show();
				default: return "unknown command: " + w[0];
			}
		}
		catch (TargetInvocationException e)
		{
			// As the engine's console: the script's error is shown and the game goes on.
			return "error: " + e.InnerException.Message;
		}
		catch (ArgumentException e)
		{
			return "no object " + e.Message;
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			return "usage: call OBJECT METHOD [INT...] | click OBJECT | drag OBJECT DY | tap | wait SECONDS | screen W H | show";
		}
		World.Step(1, Scenes.Frame);
		return "";
	}

	static string Call(GameObject target, string method, int[] args)
	{
		foreach (Component c in target.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == target))
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, args.Select(a => typeof(int)).ToArray());
			if (m == null) continue;
			object result = m.Invoke(c, args.Cast<object>().ToArray());
			World.Step(1, Scenes.Frame);
			return m.ReturnType == typeof(void) ? "" : result.ToString();
		}
		return "no method " + method + " on " + target.name;
	}

	// NAME, NAME#k (the k-th of that name) or a path A/B/C of such names (A anywhere, B its child);
	// active objects first.
	public static GameObject Find(string address)
	{
		GameObject found = null;
		IEnumerable<GameObject> scope = Roots();
		foreach (string part in address.Split('/'))
		{
			string[] nk = part.Split('#');
			int k = nk.Length > 1 ? int.Parse(nk[1]) : 0;
			List<GameObject> all = (found == null ? Tree(scope) : scope).Where(g => g.name == nk[0]).ToList();
			List<GameObject> matches = all.Where(g => g.activeInHierarchy).Concat(all.Where(g => !g.activeInHierarchy)).ToList();
			if (k >= matches.Count) throw new ArgumentException(address);
			found = matches[k];
			scope = Children(found);
		}
		return found;
	}

	static IEnumerable<GameObject> Roots() { return World.Objects.Where(g => g.transform.parent == null); }
	static IEnumerable<GameObject> Children(GameObject g) { return g.transform.Cast<Transform>().Select(t => t.gameObject); }
	static IEnumerable<GameObject> Tree(IEnumerable<GameObject> gs) { return gs.SelectMany(g => new[] { g }.Concat(Tree(Children(g)))); }

	// Every active label's and text mesh's text by the object's path, the gold and the level.
	static string Show()
	{
		var lines = new List<string>();
		foreach (GameObject root in Roots()) ShowTree(root, root.name, lines);
		lines.Add("Gold: " + GlobalParam.haveGold);
		lines.Add("Level: " + Application.loadedLevelName);
		return string.Join(Environment.NewLine, lines);
	}

	static void ShowTree(GameObject g, string path, List<string> lines)
	{
		if (!g.activeInHierarchy) return;
		string text = g.GetComponent<UILabel>()?.text ?? g.GetComponent<TextMesh>()?.text;
		if (!string.IsNullOrEmpty(text)) lines.Add(path + ": " + text.Replace("\n", " / "));
		var seen = new Dictionary<string, int>();
		foreach (GameObject child in Children(g).Where(c => c.activeInHierarchy))
		{
			seen[child.name] = seen.TryGetValue(child.name, out int n) ? n + 1 : 0;
			ShowTree(child, path + "/" + child.name + (seen[child.name] > 0 ? "#" + seen[child.name] : ""), lines);
		}
	}
}
