// The example: plays the engine's part for the scripts named on the command line, then prints
// what they left. Run it as: dotnet run --project example -- [options] Script [Script ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Printed after the message of any FormatException, so a bad option, value or script name ends
	/// with the full list of options.
	/// </summary>
	const string Usage = "usage: dotnet run --project example -- [--screen WxH] [--frames N] [--level N] [--pref Key=Int] "
		+ "[--pos Name=X,Y,Z] [--vel Name=X,Y,Z] [--mouse X,Y[@F]] [--click X,Y@F[-G]] [--touch Phase,X,Y@F] "
		+ "[--key Code@F[-G]] [--send Message@F] Script [Script ...]";

	/// <summary>
	/// Only these keys are printed under prefs; a key set with --pref but not listed here still
	/// reaches the scripts, and an unset key prints as 0.
	/// </summary>
	static readonly string[] prefKeys = { "Roll", "Pitch", "Yaw", "PhysicsSpeed", "ModeNumber", "LightNumber", "FirstTime" };

	/// <summary>
	/// Exit code 0 on success and 2 on a FormatException, which covers the option checks here and
	/// malformed numbers from int.Parse and float.Parse; no other exception is caught.
	/// </summary>
	public static int Main (string[] args)
	{
		try
		{
			Run(args);
			return 0;
		}
		catch (FormatException e)
		{
			Console.Error.WriteLine(e.Message);
			Console.Error.WriteLine(Usage);
			return 2;
		}
	}

	static void Run (string[] args)
	{
		int width = 960, height = 640, frames = 1, level = 0;
		var names = new List<string>();
		var prefs = new List<string[]>();
		var places = new List<Action<Scene>>();
		// Keyed by start frame and sorted, so the replay loop applies entries in ascending frame
		// order; a second position for the same frame replaces the first.
		var moves = new SortedDictionary<int, Vector3>();
		var downs = new HashSet<int>();
		var ups = new HashSet<int>();
		var touches = new List<KeyValuePair<int, Touch>>();
		var keys = new List<Tuple<KeyCode, int, int>>();
		var messages = new List<KeyValuePair<int, string>>();
		for (int i = 0; i < args.Length; i++)
		{
			string arg = args[i];
			if (!arg.StartsWith("--"))
			{
				names.Add(arg);
				continue;
			}
			if (i + 1 == args.Length)
				throw new FormatException(arg + " needs a value");
			string value = args[++i];
			// Split on @ once for every option; only mouse, click, touch, key and send read the
			// frame part.
			string[] at = value.Split('@');
			switch (arg)
			{
				case "--screen":
					// For 800x600, size is [800, 600]; a value without x, such as 800, gives an
					// 800 by 800 screen, since first and last are the same part.
					string[] size = value.Split('x');
					width = Int(size[0]);
					height = Int(size[size.Length - 1]);
					break;
				case "--frames":
					frames = Int(value);
					break;
				case "--level":
					level = Int(value);
					break;
				case "--pref":
					prefs.Add(Pair(value));
					break;
				case "--pos":
				case "--vel":
					string[] place = Pair(value);
					Vector3 v = Vec(place[1]);
					bool pos = arg == "--pos";
					// Kept as actions and run only after every script is added, because the named
					// objects are created by Scene.Add and do not exist yet while parsing.
					places.Add(scene => {
						GameObject o = scene.Find(place[0]);
						if (o == null)
							throw new FormatException("no object named " + place[0]);
						if (pos)
							o.transform.position = v;
						else
							o.GetComponent<Rigidbody>().velocity = v;
					});
					break;
				case "--mouse":
					// Without @ the position holds from frame 0; 100,200@5 moves the pointer to
					// (100, 200, 0) from frame 5 on.
					moves[at.Length > 1 ? Int(at[1]) : 0] = Vec(at[0]);
					break;
				case "--click":
					// For 100,200@3-5 the pointer moves to (100, 200, 0) and goes down at frame 3,
					// then comes up at frame 5; without -G both happen on the same frame.
					int[] span = Span(at);
					moves[span[0]] = Vec(at[0]);
					downs.Add(span[0]);
					ups.Add(span[1]);
					break;
				case "--touch":
					// For Began,10,20@2, t is [Began, 10, 20] and the touch exists only on frame
					// 2; the frame part is required.
					string[] t = at[0].Split(',');
					if (t.Length != 3 || at.Length != 2)
						throw new FormatException("bad touch: " + value);
					touches.Add(new KeyValuePair<int, Touch>(Int(at[1]), new Touch {
						phase = Enum<TouchPhase>(t[0]), position = new Vector2(Float(t[1]), Float(t[2])) }));
					break;
				case "--key":
					int[] held = Span(at);
					keys.Add(Tuple.Create(Enum<KeyCode>(at[0]), held[0], held[1]));
					break;
				case "--send":
					// Only the start of a span is used, so Foo@4-9 sends Foo once, at frame 4.
					messages.Add(new KeyValuePair<int, string>(Span(at)[0], at[0]));
					break;
				default:
					throw new FormatException("unknown option " + arg);
			}
		}
		if (names.Count == 0)
			throw new FormatException("name at least one script");

		// Built before the level and prefs are applied, as the Scene constructor clears
		// PlayerPrefs and resets loadedLevel to 0.
		var scene = new Scene(width, height);
		Application.loadedLevel = level;
		foreach (string[] pref in prefs)
			PlayerPrefs.SetInt(pref[0], Int(pref[1]));
		foreach (string name in names)
		{
			// Looked up in the assembly that holds MenuSpitfire by the name as given, so a type
			// inside a namespace needs its full name.
			Type type = typeof(MenuSpitfire).Assembly.GetType(name);
			if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type))
				throw new FormatException("no script named " + name);
			scene.Add(type);
		}
		foreach (Action<Scene> place in places)
			place(scene);

		for (int f = 0; f < frames; f++)
		{
			// With entries at frames 0 and 5, frames 0 to 4 end on the first position and frame 5
			// on the second, as the later write wins.
			foreach (var move in moves)
				if (move.Key <= f)
					Input.mousePosition = move.Value;
			Input.touches = touches.Where(t => t.Key == f).Select(t => t.Value).ToArray();
			// Cleared every frame so a key counts only inside its span: W@2-4 is held on frames 2,
			// 3 and 4 and goes down only on frame 2.
			Input.heldKeys.Clear();
			Input.downKeys.Clear();
			foreach (var key in keys)
			{
				if (key.Item2 <= f && f <= key.Item3)
					Input.heldKeys.Add(key.Item1);
				if (key.Item2 == f)
					Input.downKeys.Add(key.Item1);
			}
			scene.Frame(downs.Contains(f), ups.Contains(f), messages.Where(m => m.Key == f).Select(m => m.Value).ToArray());
		}
		Print(scene);
	}

	static void Print (Scene scene)
	{
		Console.WriteLine("level " + Application.loadedLevel);
		if (Scene.quitCalled)
			Console.WriteLine("quit called");
		Console.WriteLine("timeScale " + Format(Time.timeScale));
		Console.WriteLine("skybox " + Format(RenderSettings.skybox));
		Console.WriteLine("prefs " + string.Join(" ", prefKeys.Select(k => k + "=" + PlayerPrefs.GetInt(k))));
		foreach (MonoBehaviour script in scene.scripts)
		{
			Type type = script.GetType();
			// Instance fields declared outside the script's own assembly, such as name, gameObject
			// and enabled, are left out; statics are the type's own fields and properties only.
			Console.WriteLine("script " + type.Name + ": " + Members(script, type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType.Assembly == type.Assembly), null)
				+ " | statics: " + Members(null, type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly),
				type.GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)));
		}
		foreach (GameObject o in scene.objects)
		{
			string line = "object " + o.name + (o.active ? "" : " (inactive)") + ": position " + o.transform.position
				+ " rotation " + o.transform.rotation + " euler " + o.transform.eulerAngles;
			foreach (Component c in o.GetComponents<Component>())
			{
				// The transform is already on the line and scripts are printed above.
				if (c is Transform || c is MonoBehaviour)
					continue;
				Type type = c.GetType();
				line += " | " + type.Name + " " + Members(c, type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(Own),
					type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(Own));
			}
			Console.WriteLine(line);
		}
	}

	// A component's own state, without what every component has.
	static bool Own (MemberInfo member)
	{
		return member.DeclaringType != typeof(Component) && member.DeclaringType != typeof(UnityEngine.Object);
	}

	static string Members (object owner, IEnumerable<FieldInfo> fields, IEnumerable<PropertyInfo> properties)
	{
		var parts = fields.Select(f => f.Name + "=" + Format(f.GetValue(owner)));
		if (properties != null)
			parts = parts.Concat(properties.Select(p => p.Name + "=" + Format(p.GetValue(owner))));
		return string.Join(" ", parts);
	}

	static string Format (object value)
	{
		// Material and components are UnityEngine.Objects too, so they are tested before the
		// general case; a component prints as the name of the object it sits on.
		if (value is Material)
			return ((Material)value).name + " " + ((Material)value).color;
		if (value is Component)
			return ((Component)value).gameObject.name;
		if (value is UnityEngine.Object)
			return ((UnityEngine.Object)value).name;
		// Up to five decimals with a dot in every culture: 0.1234567 prints as 0.12346, and 2 as
		// 2.
		if (value is float)
			return ((float)value).ToString("0.#####", CultureInfo.InvariantCulture);
		if (value is double)
			return ((double)value).ToString("0.#####", CultureInfo.InvariantCulture);
		if (value is bool)
			return (bool)value ? "true" : "false";
		return value == null ? "none" : value.ToString();
	}

	static string[] Pair (string value)
	{
		// Splits on every =, so Name=1=2 is rejected rather than read as one value.
		string[] pair = value.Split('=');
		if (pair.Length != 2)
			throw new FormatException("expected Name=Value: " + value);
		return pair;
	}

	// F or F-G after the @; G defaults to F.
	static int[] Span (string[] at)
	{
		if (at.Length != 2)
			throw new FormatException("expected @frame: " + string.Join("@", at));
		string[] span = at[1].Split('-');
		// First and last parts: 5 gives [5, 5] and 3-7 gives [3, 7].
		return new[] { Int(span[0]), Int(span[span.Length - 1]) };
	}

	static Vector3 Vec (string value)
	{
		string[] c = value.Split(',');
		if (c.Length < 2 || c.Length > 3)
			throw new FormatException("expected X,Y or X,Y,Z: " + value);
		return new Vector3(Float(c[0]), Float(c[1]), c.Length == 3 ? Float(c[2]) : 0);
	}

	static int Int (string value)
	{
		return int.Parse(value, CultureInfo.InvariantCulture);
	}

	static float Float (string value)
	{
		return float.Parse(value, CultureInfo.InvariantCulture);
	}

	static T Enum<T> (string value) where T : struct
	{
		T result;
		// Written as System.Enum because this method's own name hides the type; TryParse is
		// case-sensitive here and also accepts a number, such as 3, for a KeyCode.
		if (!System.Enum.TryParse(value, out result))
			throw new FormatException("unknown " + typeof(T).Name + " " + value);
		return result;
	}
}
