// The example host: plays Unity's part for the game's scripts. It reads commands from standard
// input, one a line ("#" starts a comment), runs the frames they ask for and prints what happened.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
	static void Main ()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (line.Trim().Length > 0)
				Console.WriteLine("> " + line);
			foreach (string printed in Run(line))
				Console.WriteLine(printed);
		}
	}

	// Runs commands and gives back the lines printed meanwhile.
	public static List<string> Run (params string[] commands)
	{
		foreach (string command in commands) {
			// Text after the first # is dropped, and repeated spaces give no empty words.
			string[] words = command.Split('#')[0].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// A failing command is reported, and the later ones still run.
			try {
				run(words[0], words.Length > 1 ? string.Join(" ", words, 1, words.Length - 1) : "");
			} catch (Exception e) {
				Engine.Print("cannot " + command + ": " + e.Message);
			}
		}
		List<string> lines = new List<string>(Engine.printed);
		Engine.printed.Clear();
		return lines;
	}

	static void run (string command, string rest)
	{
		string[] args = rest.Split(' ');
		switch (command) {
		case "load":
			Scenes.Load(rest);
			break;
		case "wait":
			frames(number(rest));
			break;
		case "click":
			point(args);
			click();
			break;
		case "tap":
			aim(rest);
			click();
			break;
		case "press":
			if (!point(args))
				aim(rest);
			hold(true);
			break;
		case "drag":
			point(args);
			Engine.Step();
			break;
		case "release":
			hold(false);
			// Cleared after the releasing frame, so that frame still sees the picked object.
			Engine.picked = null;
			break;
		case "key":
			// The last word is the time and the rest is the key name: "key page up 0.1" holds
			// "page up" for 5 frames. With no space, Substring throws and the command is reported.
			string key = rest.Substring(0, rest.LastIndexOf(' '));
			Engine.keys.Add(key);
			frames(number(args[args.Length - 1]));
			Engine.keys.Remove(key);
			break;
		case "collide":
			find(args[0]).SendMessage("OnCollisionEnter", new Collision { gameObject = find(args[1]) });
			Engine.Step();
			break;
		case "trigger":
			find(args[0]).SendMessage("OnTriggerEnter", find(args[1]).GetComponent<Collider>());
			Engine.Step();
			break;
		case "pref":
			int value;
			// Ints are saved as ints, and other values as strings.
			if (int.TryParse(args[1], out value))
				PlayerPrefs.SetInt(args[0], value);
			else
				PlayerPrefs.SetString(args[0], args[1]);
			break;
		case "show":
			show();
			break;
		case "inspect":
			inspect(find(rest));
			break;
		default:
			Engine.Print("unknown command " + command);
			break;
		}
	}

	static float number (string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void frames (float seconds)
	{
		// One step per 0.02 s, rounded: 0.1 gives 5 steps and 3.5 gives 175.
		for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
			Engine.Step();
	}

	static GameObject find (string name)
	{
		GameObject o = Scenes.Named(name);
		if (o == null)
			throw new ArgumentException("no object " + name);
		return o;
	}

	// Points at X Y, if the words are two numbers.
	static bool point (string[] args)
	{
		float x, y;
		if (args.Length != 2 || !float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) || !float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			return false;
		Engine.pointer = new Vector2(x, y);
		return true;
	}

	// Points at the centre of a GUITexture, or at a 3D object, which is then the one picked.
	static void aim (string name)
	{
		GameObject o = find(name);
		// A GUITexture wins over picking: a rect (100, 200, 50, 40) is aimed at (125, 220).
		if (o.guiTexture) {
			Rect r = o.guiTexture.GetScreenRect();
			Engine.pointer = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		} else {
			Engine.picked = o;
			Engine.pointer = Camera.main ? Camera.main.WorldToScreenPoint(o.transform.position) : new Vector3(Screen.width / 2, Screen.height / 2, 0);
		}
	}

	static void hold (bool held)
	{
		Engine.pointerHeld = held;
		// Each change of held state gets its own frame, so press and release are seen apart.
		Engine.Step();
	}

	static void click ()
	{
		hold(true);
		hold(false);
		Engine.picked = null;
	}

	static void show ()
	{
		Engine.Print("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume);
		foreach (GameObject o in Scenes.Objects)
			if (o && o.activeInHierarchy && o.guiTexture)
				Engine.Print("texture " + o.name + " " + o.guiTexture.GetScreenRect() + " alpha " + o.guiTexture.color.a + " showing " + o.guiTexture.texture);
		foreach (string d in Engine.drawn)
			Engine.Print(d);
	}

	// The fields of the object's components, statics included.
	static void inspect (GameObject o)
	{
		foreach (Component c in o.GetComponents<Component>()) {
			if (c is Transform) {
				Engine.Print(o.name + (o.activeInHierarchy ? " active" : " inactive") + " at " + c.transform.position);
				continue;
			}
			Engine.Print(c.GetType().Name);
			// Stops before Unity's base classes; DeclaredOnly lists each field once, at the type
			// that declares it.
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
					Engine.Print("  " + (f.IsStatic ? "static " : "") + f.Name + " = " + text(f.GetValue(f.IsStatic ? null : c)));
		}
	}

	static string text (object value)
	{
		if (value == null)
			return "null";
		// Strings print whole rather than as their chars, and nested collections recurse, as in
		// [[1, 2], [3]].
		if (value is IEnumerable && !(value is string)) {
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)value)
				items.Add(text(item));
			return "[" + string.Join(", ", items) + "]";
		}
		return value.ToString();
	}
}
