// The host's commands, for Program and for the tests: what a player does (tap, drag, escape, wait)
// and what a tester asks or stands in for (pref, prefs, show, move, hit, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Game
{
	public readonly List<string> Lines = new List<string>();
	public bool HasQuit { get; private set; }

	/// <summary>A fresh start of the game: nothing saved, the first scene built, no frame run.</summary>
	public Game(bool echo = false)
	{
		Engine.Reset();
		ResetStatics();
		Engine.Output = line => { Lines.Add(line); if (echo) Console.WriteLine(line); };
		Scenes.Register();
		Engine.LoadScene("Splash");
	}

	/// <summary>The scripts' static fields start again as a new process would have them.</summary>
	static void ResetStatics()
	{
		foreach (Type t in typeof(GameConfigs).Assembly.GetTypes())
		{
			if (t.IsGenericTypeDefinition || t.Name.StartsWith("<")) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			t.TypeInitializer?.Invoke(null, null);
		}
	}

	/// <summary>Runs one command line. A command it cannot do says why and changes nothing.</summary>
	public void Run(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		try { Do(w); }
		catch (CommandError e) { Engine.Print("? " + line.Trim() + ": " + e.Message); }
	}

	public void Run(params string[] lines) { foreach (string l in lines) Run(l); }

	sealed class CommandError : Exception { public CommandError(string m) : base(m) { } }

	void Do(string[] w)
	{
		switch (w[0])
		{
		case "wait": Frames((int)Math.Round(Number(w, 1) * 60)); break;
		case "tap": Tap(w.Length == 3 && IsNumber(w[1]) ? new Vector2(Number(w, 1), Number(w, 2)) : TapPoint(Name(w, 1, 0))); break;
		case "drag": Drag(new Vector2(Number(w, 1), Number(w, 2)), new Vector2(Number(w, 3), Number(w, 4))); break;
		case "escape": Input.SetEscape(); Engine.Frame(); break;
		case "pref":
			if (Arg(w, 1) == "NoAdsBuy") throw new CommandError("NoAdsBuy is set only by a paid purchase");
			PlayerPrefs.SetInt(w[1], (int)Number(w, 2)); break;
		case "prefs": foreach (var kv in PlayerPrefs.All) Engine.Print(kv.Key + " = " + kv.Value); break;
		case "show": Engine.Print(Show(Find(Name(w, 1, 0)))); break;
		case "move": Find(Name(w, 1, 3)).transform.position = new Vector3(Number(w, w.Length - 3), Number(w, w.Length - 2), Number(w, w.Length - 1)); break;
		case "hit": Hit(Arg(w, 1)); break;
		case "quit": Engine.Quit(); HasQuit = true; break;
		default: throw new CommandError("unknown command (wait, tap, drag, escape, pref, prefs, show, move, hit, quit)");
		}
	}

	static string Arg(string[] w, int i)
	{
		if (i >= w.Length) throw new CommandError("missing argument " + i);
		return w[i];
	}
	/// <summary>An object's name may hold spaces: the words from first up to the last few.</summary>
	static string Name(string[] w, int first, int after)
	{
		if (w.Length - after <= first) throw new CommandError("missing name");
		return string.Join(" ", w, first, w.Length - after - first);
	}
	static bool IsNumber(string s) { return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _); }
	static float Number(string[] w, int i)
	{
		if (!float.TryParse(Arg(w, i), NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) throw new CommandError("not a number: " + w[i]);
		return v;
	}

	static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(); }

	/// <summary>A press frame and a release frame at one point.</summary>
	static void Tap(Vector2 p)
	{
		Input.SetFinger(p, TouchPhase.Began);
		Engine.Frame();
		Input.SetFinger(p, TouchPhase.Ended);
		Engine.Frame();
	}

	static void Drag(Vector2 from, Vector2 to)
	{
		Input.SetFinger(from, TouchPhase.Began);
		Engine.Frame();
		for (int i = 1; i <= 6; i++)
		{
			Input.SetFinger(new Vector2(from.x + (to.x - from.x) * i / 6f, from.y + (to.y - from.y) * i / 6f), TouchPhase.Moved);
			Engine.Frame();
		}
		Input.SetFinger(to, TouchPhase.Ended);
		Engine.Frame();
	}

	static GameObject Find(string name)
	{
		GameObject go = Engine.Objects.Where(g => g.name == name).OrderByDescending(g => g.activeInHierarchy).FirstOrDefault();
		if (go == null) throw new CommandError("no object named " + name + " in " + Application.loadedLevelName);
		return go;
	}

	/// <summary>The middle of what the player sees of the button; a hidden button can't be tapped.</summary>
	static Vector2 TapPoint(string name)
	{
		GameObject go = Find(name);
		GUITexture g = go.guiTexture;
		if (g == null) throw new CommandError(name + " is not a button");
		Rect r = g.GetScreenRect();
		Vector2 mid = new Vector2(r.x + r.width / 2f, r.y + r.height / 2f);
		if (!go.activeInHierarchy || !g.enabled || r.width < 0 || r.height < 0 || mid.x < 0 || mid.x > Screen.width || mid.y < 0 || mid.y > Screen.height)
			throw new CommandError(name + " is not on screen: " + Show(go));
		return mid;
	}

	public static string Show(GameObject go)
	{
		var parts = new List<string> { go.name, go.activeInHierarchy ? "active" : "hidden", "position " + go.transform.position };
		if (go.guiTexture is GUITexture g)
			parts.Add((g.enabled ? "rect " : "not drawn, rect ") + g.GetScreenRect() + string.Format(CultureInfo.InvariantCulture, " alpha {0:0.##}", g.color.a) + " texture " + (g.texture ? g.texture.name : "none"));
		if (go.guiText is GUIText t) parts.Add(string.Format(CultureInfo.InvariantCulture, "text \"{0}\" alpha {1:0.##}", t.text, t.color.a));
		if (go.GetComponent<TextMesh>() is TextMesh m) parts.Add(string.Format(CultureInfo.InvariantCulture, "text \"{0}\" alpha {1:0.##}", m.text, m.color.a));
		if (go.animation is Animation a && a.playing != null) parts.Add("clip " + a.playing);
		return string.Join(", ", parts);
	}

	/// <summary>What the scene's hit scripts would report: the goat hit an object of that type.</summary>
	static void Hit(string what)
	{
		if (GameplayManager.Instance == null) throw new CommandError("no gameplay scene");
		switch (what.ToLowerInvariant())
		{
		case "car": GameplayManager.Instance.ScoringForCarAndHumanHit(true); break;
		case "human": GameplayManager.Instance.ScoringForCarAndHumanHit(false); break;
		case "goat": GameplayManager.Instance.ScoringForGoatCollsion(); break;
		default:
			if (!Enum.TryParse(what, true, out eOBJECT_TYPE type)) throw new CommandError("no object type " + what);
			GameplayManager.Instance.onObjectCollided(type, CharacterController.Instance.transform.position);
			break;
		}
	}
}
