// The host's part of the engine: it opens the first scene and carries out the typed commands
// (tap, click, key, wait, show, prefs, scene, quit).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public static void Start()
	{
		Engine.SceneBuilder = Scenes.Build;
		Application.LoadLevel("Preload");
		Engine.Step();
	}

	/// <summary>Runs one typed command; false on quit.</summary>
	public static bool Command(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
			return true;
		switch (w[0])
		{
			case "quit":
				return false;
			case "tap":
				if (w.Length < 3) { Console.WriteLine("error: tap <object path> <method> [arg]"); break; }
				Tap(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
				Engine.Step();
				break;
			case "click":
				float x = Screen.width / 2f, y = Screen.height / 2f;
				if (w.Length >= 3) { x = Num(w[1]); y = Num(w[2]); }
				Engine.Click(new Vector3(x, y, 0));
				Engine.Step();
				Engine.Step();
				break;
			case "key":
				if (w.Length < 2) { Console.WriteLine("error: key <name>"); break; }
				Engine.PressKey(w[1]);
				Engine.Step();
				break;
			case "wait":
				Engine.Run(w.Length > 1 ? Num(w[1]) : 1f);
				break;
			case "show":
				if (w.Length < 2) { Console.WriteLine("error: show <object path>"); break; }
				Show(w[1]);
				break;
			case "prefs":
				foreach (var kv in PlayerPrefs.Entries())
					Console.WriteLine(kv.Key + " = " + Decoded(kv.Value));
				break;
			case "scene":
				Console.WriteLine("scene: " + Application.loadedLevelName);
				foreach (GameObject go in Engine.SceneObjects().Where(g => g.transform.parent == null))
					Print(go.transform, 1);
				break;
			default:
				Console.WriteLine("error: unknown command " + w[0]);
				break;
		}
		return true;
	}

	static float Num(string s)
	{
		float f;
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
	}

	/// <summary>Calls a handler on the object as an EZ GUI button would: Method() or Method("arg").</summary>
	public static void Tap(string path, string method, string arg)
	{
		GameObject go = GameObject.Find(path);
		if (go == null)
		{
			Console.WriteLine("error: no active object " + path);
			return;
		}
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(mi => mi.Name == method && mi.GetParameters().Length == (arg == null ? 0 : 1));
				if (m == null)
					continue;
				try
				{
					object a = arg == null ? null : Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture);
					object r = m.Invoke(mb, arg == null ? null : new[] { a });
					if (r is System.Collections.IEnumerator)
						mb.StartCoroutine((System.Collections.IEnumerator)r);
				}
				catch (Exception e)
				{
					// As the engine does, a handler's exception is printed and the game goes on.
					Debug.LogError((e.InnerException ?? e).ToString());
				}
				return;
			}
		}
		Console.WriteLine("error: " + path + " has no handler " + method);
	}

	static void Show(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null)
		{
			Console.WriteLine("error: no active object " + path);
			return;
		}
		ShowTexts(go.transform, path);
	}

	static void ShowTexts(Transform t, string path)
	{
		if (!t.gameObject.activeSelf)
			return;
		SpriteText text = t.GetComponent<SpriteText>();
		if (text != null)
			Console.WriteLine(path + ": " + text.Text);
		for (int i = 0; i < t.childCount; i++)
			ShowTexts(t.GetChild(i), path + "/" + t.GetChild(i).name);
	}

	static void Print(Transform t, int depth)
	{
		Console.WriteLine(new string(' ', depth * 2) + t.name + (t.gameObject.activeSelf ? "" : " (inactive)"));
		for (int i = 0; i < t.childCount; i++)
			Print(t.GetChild(i), depth + 1);
	}

	/// <summary>The save's values go through DataEncry; prints them readable where they decode.</summary>
	static string Decoded(object value)
	{
		string s = value as string;
		if (s == null)
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		try
		{
			return DataEncry.SaveDecryString(s);
		}
		catch (Exception)
		{
			return s;
		}
	}
}
