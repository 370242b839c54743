// Drives one fresh game through the host's commands, as a player would, and reads what they see.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected readonly Game game = new Game();

	protected void Run(params string[] lines) { game.Run(lines); }
	protected static GameObject Obj(string name) { return Engine.Objects.FirstOrDefault(g => g.name == name); }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	protected static string Text(string name) { return Obj(name).guiText.text; }
	protected bool Said(string text) { return game.Lines.Any(l => l.Contains(text)); }
	protected int Count(string text) { return game.Lines.Count(l => l.Contains(text)); }
	protected static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	/// <summary>What a player can tap: active, drawn and inside the screen.</summary>
	protected static bool OnScreen(string name)
	{
		GameObject go = Obj(name);
		Rect r = go.guiTexture.GetScreenRect();
		return go.activeInHierarchy && go.guiTexture.enabled && r.width >= 0 && r.x >= 0 && r.y >= 0 && r.x + r.width <= 1280 && r.y + r.height <= 720;
	}

	/// <summary>A saved game that holds this balance.</summary>
	protected void Saved(int points) { Run("pref IsPlayerPrefs 1", "pref EnabledGoat 1", "pref TotalPointsScored " + points); }

	protected void ToMenu() { Run("wait 12"); }
	protected void ToThemes() { ToMenu(); Run("tap PlayButton", "wait 3"); }
	protected void ToModes() { ToThemes(); Run("tap VillageThemeButton", "wait 3"); }
	protected void ToGoats() { ToModes(); Run("tap TimeTrialButton", "wait 4"); }

	/// <summary>From a saved game with every theme open and free roam bought, into a level with goat 1.</summary>
	protected void Level(string theme, bool timeTrial, bool tutorialDone = true)
	{
		Run("pref IsPlayerPrefs 1", "pref EnabledGoat 1", "pref FreeModePurchased 1", "pref EnabledTheme 3",
			"pref tutorialIndex " + (tutorialDone ? 1 : 0));
		ToThemes();
		for (int i = theme == "City" ? 1 : theme == "Jungle" ? 2 : 0; i > 0; i--) Run("tap ThemeRightArrow", "wait 1");
		Run("tap " + theme + "ThemeButton", "wait 3", timeTrial ? "tap TimeTrialButton" : "tap FreeRoamButton", "wait 4", "tap 740 200", "wait 8");
	}

	/// <summary>A time trial level with its task pop-up closed.</summary>
	protected void TimeTrial(string theme = "Village") { Level(theme, true); Run("tap TaskPopUpClose", "wait 0.5"); }
}
