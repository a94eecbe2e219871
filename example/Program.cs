/*
 * Drives the game from the console: Main points Host at the data folder, registers the scenes,
 * loads Splash, runs a second, then reads commands until quit or end of input. Do dispatches each
 * one; Object resolves paths, Press calls scripts' methods by reflection, Show prints state, and
 * Describe renders values for both.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Plays Unity's part: builds the scenes that the game reaches, runs frames and takes typed lines.
/// The data folder on the command line is the device's storage: a new folder is a first run.
/// </summary>
public static class Program
{
	const string Help = @"press PATH METHOD [ARG]   call a public method of the object's scripts, as a button does, and show what it returns
                          (ARG: a number, true/false, a text, or an object's path where the method takes a script)
click PATH                tap the object
on PATH | off PATH        activate or deactivate the object
wait SECONDS              let the game run
video finished|skipped|failed|none   how the next ad videos end (none: no video is ready)
win | lose                end the fight
show PATH                 the object's state
prefs                     list PlayerPrefs
quit";

	public static int Main(string[] args)
	{
		// Exactly one argument is accepted; anything else prints the usage and exits with code 2.
		if (args.Length != 1)
		{
			Console.WriteLine("usage: dotnet run --project example -- DATA_FOLDER");
			return 2;
		}
		Host.Reset(args[0]);
		Scenes.Register();
		Host.Load("Splash");
		Host.Run(1f);
		Console.WriteLine(Help);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// At most four pieces: the last keeps the rest of the line with its spaces, so a press
			// argument may contain spaces; repeated spaces make no empty pieces.
			string[] word = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			if (word[0] == "quit") break;
			try
			{
				Do(word);
			}
			catch (Exception e)
			{
				// An unknown object, a missing word or a bad number ends only this command, and
				// the loop reads the next line.
				Console.WriteLine("! " + e.Message);
			}
		}
		Host.Quit();
		return 0;
	}

	static void Do(string[] word)
	{
		switch (word[0])
		{
			case "press": Press(Object(word[1]), word[2], word.Length > 3 ? word[3] : null); break;
			// Path words are rejoined with single spaces, so click and show accept paths like
			// Canvas/Daily Event; press, on and off take a one-word path.
			case "click": Host.Click(Object(string.Join(" ", word, 1, word.Length - 1))); break;
			case "on": Object(word[1]).SetActive(true); break;
			case "off": Object(word[1]).SetActive(false); break;
			case "wait": Host.Run(float.Parse(word[1], CultureInfo.InvariantCulture)); return;
			case "video":
				Advertisement.ready = word[1] != "none";
				// Case is ignored, so finished gives ShowResult.Finished for the later videos.
				if (Advertisement.ready) Advertisement.result = (ShowResult)Enum.Parse(typeof(ShowResult), word[1], true);
				break;
			case "win": UFE.EndGame(true); break;
			case "lose": UFE.EndGame(false); break;
			case "show": Show(Object(string.Join(" ", word, 1, word.Length - 1))); return;
			case "prefs":
				foreach (var kv in Host.Prefs) Console.WriteLine(kv.Key + " = " + kv.Value);
				return;
			default: Console.WriteLine(Help); return;
		}
		// One second of play lets the change take effect; wait, show, prefs and help return before
		// it.
		Host.Run(1f);
	}

	static GameObject Object(string path)
	{
		GameObject g = Host.Find(path);
		if (g == null) throw new ArgumentException("no object " + path);
		return g;
	}

	/// <summary>The first script on the object with a public method of that name taking the argument given; what it returns is shown.</summary>
	static void Press(GameObject g, string method, string arg)
	{
		foreach (Component c in g.GetComponents<Component>())
		{
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				ParameterInfo[] p = m.GetParameters();
				if (m.Name != method || p.Length != (arg == null ? 0 : 1)) continue;
				// A script-typed parameter takes ARG as an object path and gets that object's
				// script of the type; other types convert ARG in the invariant culture, so 2
				// becomes an int. Matching is by name and parameter count only.
				object r = m.Invoke(c, arg == null ? null : new[] { typeof(Component).IsAssignableFrom(p[0].ParameterType) ? Object(arg).GetComponent(p[0].ParameterType) : Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture) });
				if (m.ReturnType != typeof(void)) Console.WriteLine("= " + Describe(r));
				return;
			}
		}
		throw new ArgumentException("no method " + method + " on " + g.name);
	}

	static void Show(GameObject g)
	{
		Console.WriteLine(g.name + (g.activeInHierarchy ? " (active)" : " (inactive)"));
		foreach (Component c in g.GetComponents<Component>())
		{
			Console.Write("  " + c.GetType().Name);
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				Console.Write(" " + f.Name + "=" + Describe(f.GetValue(c)));
			}
			Console.WriteLine();
		}
		foreach (Transform child in g.transform) Console.WriteLine("  child " + child.gameObject.name + (child.gameObject.activeSelf ? "" : " (inactive)"));
	}

	/// <summary>An object by its name, a sprite or texture with its size too, a collection by its count.</summary>
	static string Describe(object v)
	{
		// The bool checks skip null and destroyed Unity objects; a sprite shows its own name and
		// its texture's size, e.g. Good(4x4).
		Texture t = v is Sprite && (Sprite)v ? ((Sprite)v).texture : v as Texture;
		if (t) return ((UnityEngine.Object)v).name + "(" + t.width + "x" + t.height + ")";
		if (v is UnityEngine.Object && (UnityEngine.Object)v) return ((UnityEngine.Object)v).name;
		// A list of five stars gives [5]; null gives an empty text.
		return v is ICollection ? "[" + ((ICollection)v).Count + "]" : Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
