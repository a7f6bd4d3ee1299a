using System;
using System.IO;
using UnityEngine;

// plays the game through the start's scenes and commands, as a fresh process with its own PlayerPrefs file
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	/// <summary>
	/// Each test gets its own prefs file, so saved progress never crosses tests.
	/// </summary>
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "catorize-" + Guid.NewGuid() + ".json");

	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Environment.SetEnvironmentVariable("CATORIZE_CLOUD", "http://127.0.0.1:9/Catorize/Cloud");
		// Everything the game prints is captured for Log.
		Console.SetOut(output);
		// Main keeps its state in statics, which outlive a test, so every test starts from these
		// values.
		Main.iSave = new int[6, 17];
		Main.SkipComix = Main.ShowEndComix = Main.bSettingDebug = false;
		Main.bSettingSound = Main.bSettingMusic = true;
		Main.thisLocations = Main.thisLevel = 1;
		Main.itSaveSettingInCloud = 0;
	}

	public virtual void Dispose()
	{
		// The real console is restored before the prefs file is removed.
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected string Log { get { return output.ToString(); } }
	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Game.Command(command);
	}

	// the main menu, the intro comic skipped
	protected static void Menu()
	{
		Game.Start("Preload");
		// A click skips the intro only after 3 s, hence the 3.1 s wait.
		Do("wait 3.1", "click Button:Levels");
	}

	protected static void Level(string name)
	{
		Menu();
		// The first click only skipped the intro; this one opens level select, and the 3 s wait
		// lets the page settle.
		Do("click Button:Levels", "wait 3", "click " + name, "wait 0.5");
	}

	// drags from the cat by the given screen pixels and lets go
	protected static void Drag(float dx, float dy)
	{
		Vector3 cat = Game.ScreenPoint(Find("Player").transform.position).Value;
		Do("press Player", "move " + (cat.x + dx) + " " + (cat.y + dy), "release");
	}

	// all three score items are stacked above the cat: one launch straight up takes them
	protected static void Win(int hops = 0)
	{
		// Each hop is a short extra launch. RuleTests shows one hop drops the win to 2 stars and
		// two hops to 1.
		for (int i = 0; i < hops; i++) { Drag(0, -55); Do("wait 1"); }
		Drag(0, -200);
		Do("wait 2.5");
	}

	protected static void Put(string name, float x, float y)
	{
		Transform t = Find(name).transform;
		t.position = new Vector3(x, y, t.position.z);
	}
}
