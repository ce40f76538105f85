// The game's start: loads a scene ("splash" unless one is named), then reads the host's commands
// from standard input, one a line, until quit or the end of input. It does the engine's part of
// delivering input: frames, taps, swipes, keys and the app going to the background.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Only the first command-line argument is read, as the scene name. The loop ends when
	/// Engine.quit is set or ReadLine returns null at the end of input, and each line is run to
	/// completion before the next is read.
	/// </summary>
	public static void Main(string[] args)
	{
		PlayerPrefs.UseFile("prefs.txt");
		Start(args.Length > 0 ? args[0] : "splash");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
	}

	/// <summary>
	/// Scenes.Register runs after Engine.Reset and before LoadLevel, so the scene table holds every
	/// builder when the named scene is looked up.
	/// </summary>
	public static void Start(string scene)
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadLevel(scene);
	}

	public static void Execute(string line)
	{
		// With a count of 2, the first word becomes the command and everything after it stays
		// together as the argument. A blank or all-space line leaves no words and falls to the
		// empty case.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1] : "";
		switch (words.Length > 0 ? words[0] : "")
		{
			case "run":
				// Seconds are turned into frames at 60 per second and rounded, and invariant
				// culture keeps "1.5" parsing the same on every locale. For example, "run 1.5"
				// gives 90 frames and "run 0.01" gives 0.6, which rounds to 1. Quitting part-way
				// stops the remaining frames.
				int frames = (int)Math.Round(double.Parse(argument, CultureInfo.InvariantCulture) * 60);
				for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame(null);
				break;
			case "click":
				Engine.Frame(() => Click(argument));
				break;
			case "swipe":
				Vector3 centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
				// "up" gives +y, "down" gives -y, "left" gives -x, and any other argument, empty
				// included, gives +x.
				Vector3 way = argument == "up" ? Vector3.up : argument == "down" ? Vector3.up * -1 : new Vector3(argument == "left" ? -1 : 1, 0, 0);
				// The press at the screen centre and the release 100 pixels along the direction
				// fall in two consecutive frames. Each flag is cleared after its frame, so it is
				// seen for exactly one frame.
				Input.mousePosition = centre;
				Input.mouseDown = true;
				Engine.Frame(null);
				Input.mouseDown = false;
				Input.mousePosition = centre + way * 100;
				Input.mouseUp = true;
				Engine.Frame(null);
				Input.mouseUp = false;
				break;
			case "key":
				// The key counts as held for exactly one frame, then is cleared.
				Input.held = argument;
				Engine.Frame(null);
				Input.held = null;
				break;
			case "pause":
			case "resume":
				// One case serves both commands. The last argument is true only for "pause".
				Engine.Frame(() => Engine.Broadcast("OnApplicationPause", false, words[0] == "pause"));
				break;
			case "show":
				if (argument == "") ShowWidgets();
				else Show(argument);
				break;
			case "quit":
				Application.Quit();
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	/// <summary>
	/// A tap: an active object of that name gets OnClick; otherwise the name is a button handler,
	/// sent to the active object whose script has a method of that name.
	/// </summary>
	static void Click(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target != null)
		{
			target.SendMessage("OnClick");
			return;
		}
		// Only the first script found whose type Engine.Method reports a method of that name gets
		// the message, and the message goes to that script's whole object.
		foreach (UnityEngine.Object found in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			MonoBehaviour script = (MonoBehaviour)found;
			if (Engine.Method(script.GetType(), name) != null)
			{
				script.gameObject.SendMessage(name);
				return;
			}
		}
		Console.WriteLine("nothing to click: " + name);
	}

	static void ShowWidgets()
	{
		foreach (UnityEngine.Object found in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			// UISlicedSprite derives from UISprite, so it is caught by the sprite test. Slider
			// values keep at most two decimals, so 0.333 prints "0.33" and 0.5 prints "0.5". Other
			// scripts give null and are skipped.
			string value = found is UILabel ? ((UILabel)found).text : found is UISprite ? ((UISprite)found).spriteName : found is UISlider ? ((UISlider)found).sliderValue.ToString("0.##") : null;
			if (value != null) Console.WriteLine(Engine.PathOf(((Component)found).gameObject) + ": " + value);
		}
	}

	static void Show(string name)
	{
		GameObject go = Engine.FindAny(name);
		if (go == null)
		{
			Console.WriteLine("no object " + name);
			return;
		}
		Console.WriteLine(Engine.PathOf(go) + " at " + go.transform.position + " rotation " + go.transform.rotation + (go.active ? " active" : " inactive"));
		for (int i = 0; i < go.transform.childCount; i++) Console.WriteLine("  child " + go.transform.GetChild(i).name);
		foreach (Component c in go.components)
		{
			// Transform is skipped because its position and rotation are already printed above.
			if (c is Transform) continue;
			Console.WriteLine("  " + c.GetType().Name + (c is Animation ? " " + c : ""));
			// DeclaredOnly lists only members of the component's own class, so a UISlicedSprite
			// shows none of UISprite's fields. Indexed properties are skipped because they cannot
			// be read without an index.
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				FieldInfo f = m as FieldInfo;
				PropertyInfo p = m as PropertyInfo;
				if (f != null) Console.WriteLine("    " + f.Name + " = " + Describe(f.GetValue(c)));
				else if (p != null && p.GetIndexParameters().Length == 0) Console.WriteLine("    " + p.Name + " = " + Describe(p.GetValue(c)));
			}
		}
	}

	/// <summary>
	/// Engine objects print as their name, arrays print recursively in brackets, and null prints
	/// "null". For example, a texture array holding joseph and hong prints "[joseph, hong]".
	/// </summary>
	static string Describe(object value)
	{
		UnityEngine.Object obj = value as UnityEngine.Object;
		if (obj != null) return obj.name;
		Array array = value as Array;
		if (array == null) return value == null ? "null" : value.ToString();
		string[] items = new string[array.Length];
		for (int i = 0; i < items.Length; i++) items[i] = Describe(array.GetValue(i));
		return "[" + string.Join(", ", items) + "]";
	}
}
