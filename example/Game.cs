// The start's host: does the part of Unity's player for the scripts, loading the placeholder scenes and running
// the frame loop at 30 frames a second of simulated time, played from typed commands (shared/PLAN.md).
using System;
using System.Linq;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// Each frame advances 1/30 s, so "wait 1" runs Round(1 / (1/30)) = 30 frames, and "wait 0.01"
	/// rounds to 0 and runs none.
	/// </summary>
	const float FrameTime = 1f / 30;

	public static void Start(string scene)
	{
		// CATORIZE_CLOUD overrides the cloud address; the default is the address CloudServer
		// prints on its default port 5080.
		Main.urlCloud = Environment.GetEnvironmentVariable("CATORIZE_CLOUD") ?? "http://127.0.0.1:5080/Catorize/Cloud";
		Scenes.Register();
		Host.Start(scene);
	}

	// runs one command; false once the game is over
	public static bool Command(string line)
	{
		// At most two parts, so an object name after the command keeps its spaces.
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "wait":
				float seconds;
				if (!float.TryParse(rest, out seconds)) { Console.WriteLine("not a number of seconds: " + rest); break; }
				for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Host.hasQuit; i--) Host.Frame(FrameTime);
				break;
			// The button is down for two frames and then up, so scripts see GetMouseButtonDown,
			// then a held button, then GetMouseButtonUp.
			case "click": if (Point(rest)) { Run(true); Run(true); Run(false); } break;
			case "press": if (Point(rest)) Run(true); break;
			case "move": if (Point(rest)) Run(Host.mouseButton); break;
			case "release": Run(false); break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(rest, out key)) { Console.WriteLine("no such key: " + rest); break; }
				// The key is held for one frame and then cleared, so GetKeyDown fires once and the
				// same key can be sent again.
				Host.key = key;
				Run(Host.mouseButton);
				Host.key = KeyCode.None;
				Run(Host.mouseButton);
				break;
			case "show": Show(rest); break;
			case "quit": Host.Quit(); break;
			case "": break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
		return !Host.hasQuit;
	}

	static void Run(bool button)
	{
		Host.mouseButton = button;
		if (!Host.hasQuit) Host.Frame(FrameTime);
	}

	// "X Y" in screen pixels, or the object that GameObject.Find names, through the camera that shows it
	// false, with a line that says so, when the point can't be found
	static bool Point(string target)
	{
		string[] xy = target.Split(' ');
		float x, y;
		// Two numbers are read as a point first, so an object named like "10 20" can't be targeted
		// by name.
		if (xy.Length == 2 && float.TryParse(xy[0], out x) && float.TryParse(xy[1], out y)) { Host.mousePosition = new Vector3(x, y, 0); return true; }
		GameObject go = GameObject.Find(target);
		Vector3? point = go == null ? null : ScreenPoint(go.transform.position);
		if (point == null) Console.WriteLine("not on screen: " + target);
		else Host.mousePosition = point.Value;
		return point != null;
	}

	public static Vector3? ScreenPoint(Vector3 world)
	{
		foreach (Camera camera in Host.Objects.Select(go => go.camera).Where(c => c != null && c.enabled))
		{
			Vector3 p = camera.WorldToScreenPoint(world);
			// The first enabled camera, in object order, that puts the point inside the screen
			// edges and in front of it (z > 0) wins.
			if (p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height && p.z > 0) return p;
		}
		return null;
	}

	// the active objects (under NAME): path, position, screen point, text, audio playing
	static void Show(string under)
	{
		GameObject top = under.Length == 0 ? null : GameObject.Find(under);
		if (under.Length > 0 && top == null) { Console.WriteLine("not found: " + under); return; }
		foreach (GameObject go in Host.Objects.ToList())
		{
			string path = go.name;
			bool below = top == null || go == top;
			for (Transform t = go.transform.parent; t != null; t = t.parent)
			{
				path = t.name + "/" + path;
				below |= t.gameObject == top;
			}
			if (!below) continue;
			Vector3? point = ScreenPoint(go.transform.position);
			string line = path + " " + go.transform.position + (point == null ? "" : " screen (" + Math.Round(point.Value.x) + ", " + Math.Round(point.Value.y) + ")");
			TextMesh text = go.GetComponent<TextMesh>();
			GUIText gui = go.GetComponent<GUIText>();
			if (text != null || gui != null) line += " \"" + (text != null ? text.text : gui.text) + "\"";
			AudioSource audio = go.GetComponent<AudioSource>();
			if (audio != null && audio.isPlaying) line += " playing";
			Console.WriteLine(line);
		}
	}
}
