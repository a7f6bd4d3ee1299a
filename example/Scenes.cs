// The placeholder scenes: Unity's scenes are not written; each is built in code with only the objects, names, tags,
// components, positions, collider sizes and serialized values that the scripts look up or need, and no art.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each builder below creates its scene's objects directly in code. Host.Load calls it with new
/// components held back from Awake. Once it returns, Host.Load awakes every active behaviour of the
/// new objects, so all of them are already in place when Awake runs.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// A name registered twice keeps only the last builder, because Host.AddScene assigns into a
	/// dictionary.
	/// </summary>
	public static void Register()
	{
		Host.AddScene("Preload", () => Make("Preload", null, 0, 0, 0, typeof(Preload)));
		// The only difference for "LoadLvl" is that MainScene(true) leaves LoadVars off the menu
		// camera and adds a root LoadLvl object at the end.
		Host.AddScene("Main", () => MainScene(false));
		Host.AddScene("LoadLvl", () => MainScene(true));
		// This adds 80 level names, from "Level.1-1" to "Level.5-16", all built by the same Level
		// method, so every level gets the same layout.
		for (int l = 1; l <= 5; l++)
			for (int n = 1; n <= 16; n++) Host.AddScene("Level." + l + "-" + n, Level);
	}

	// a serialized value, as a scene holds it
	static void Set(object component, string field, object value)
	{
		// The field is looked up by exact name on the component's runtime type, public or not. If
		// there is no such field, GetField returns null and the call throws a
		// NullReferenceException. A value of the wrong type makes SetValue throw instead.
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are always relative to the parent, or
	/// world coordinates when parent is null.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y, float z, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Each object made here carries an ActiveControl in addition to the listed types.
	/// </summary>
	static GameObject Switch(string name, Transform parent, params Type[] types)
	{
		GameObject go = Make(name, parent, 0, 0, 0, types);
		go.AddComponent<ActiveControl>();
		return go;
	}

	/// <summary>
	/// Trigger boxes are 100 deep and solid ones 10. For example, the Spike box at 10 by 10 with
	/// trigger true gets size (10, 10, 100).
	/// </summary>
	static GameObject Box(string name, Transform parent, float x, float y, float width, float height, string tag = "Untagged", bool trigger = false)
	{
		GameObject go = Make(name, parent, x, y, 0, typeof(BoxCollider));
		BoxCollider box = go.GetComponent<BoxCollider>();
		box.size = new Vector3(width, height, trigger ? 100 : 10);
		box.isTrigger = trigger;
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// Each button is a solid 80 by 40 box moved 20 forward and given a child named "hover". For
	/// example, Button at (0, 150) ends with localPosition (0, 150, 20).
	/// </summary>
	static GameObject Button(string name, Transform parent, float x, float y)
	{
		GameObject go = Box(name, parent, x, y, 80, 40);
		go.transform.localPosition += new Vector3(0, 0, 20);
		Switch("hover", go.transform);
		return go;
	}

	/// <summary>
	/// The camera sits 100 back on z from its parent, with the given orthographic size.
	/// </summary>
	static Camera View(string name, Transform parent, float x, float y, float size)
	{
		Camera camera = Make(name, parent, x, y, -100, typeof(Camera)).GetComponent<Camera>();
		camera.orthographicSize = size;
		return camera;
	}

	/// <summary>
	/// The two buttons in the loop share x -100 and also get a MeshRenderer and VKontakte. The
	/// other buttons sit at -300, -200, 100 and 200.
	/// </summary>
	static void Social(Transform parent, float y)
	{
		Button("Button:Facebook", parent, -300, y);
		Button("Button:Twitter", parent, -200, y);
		foreach (string name in new[] { "Button:Vkontakte", "Button:WelreRio" })
		{
			GameObject go = Button(name, parent, -100, y);
			go.AddComponent<MeshRenderer>();
			go.AddComponent<VKontakte>();
		}
		Button("Button:Sharing", parent, 100, y);
		Button("Button:Rate", parent, 200, y);
	}

	/// <summary>
	/// Each screen is a root object with its own camera. The menus at y 3000 are kept apart from
	/// the two screens at y 0.
	/// </summary>
	static void MainScene(bool debugStart)
	{
		Make("Main", null, 0, 0, 0, typeof(Main));
		Make("Splash", null, 0, 0, -70, typeof(Splash));
		Switch("Background", Make("Audio", null, 0, 0, 0).transform, typeof(AudioSource));

		Transform comix = Make("Comix", null, 0, 0, -60, typeof(Comix)).transform;
		foreach (string frame in new[] { "BlackBack", "ComixStart1", "ComixStart2", "ComixEnd1", "ComixEnd2", "ComixEnd3" }) Switch(frame, comix);

		// In this chain, Switch makes the root "Scene:Main" and View puts a "Camera" under it.
		// menu is that camera, so the menu buttons are children of the camera.
		Transform menu = View("Camera", Switch("Scene:Main", null).transform, 0, 0, 384).transform;
		if (!debugStart) menu.gameObject.AddComponent<LoadVars>();
		menu.gameObject.AddComponent<SceneMain>();
		Button("Button:Levels", menu, 0, 150);
		Button("Button:Settings", menu, 0, 50);
		Button("Button:Quit", menu, 0, -50);
		Social(menu, -250);
		// CatEeys gets children named "1", "2" and "3".
		Transform eyes = Make("CatEeys", menu, 300, 0, 50).transform;
		for (int i = 1; i <= 3; i++) Switch("" + i, eyes);
		Make("ColorsMenu", menu, 0, 0, 90, typeof(MeshRenderer), typeof(ColorsMenu));

		Transform levels = Switch("Scene:Levels", null).transform;
		// This second object named "Camera" is told apart from the menu's only by its parent,
		// Scene:Levels.
		Transform camera = View("Camera", levels, 0, 0, 384).transform;
		camera.gameObject.AddComponent<SceneLevels>();
		Switch("Loading", camera);
		Button("Button:Settings", camera, 450, 330);
		Button("Button:Back", camera, -450, -330);
		Make("Text:Progress", camera, -400, 330, 50, typeof(TextMesh));
		Transform navigation = Make("Navigation", camera, 0, -330, 50).transform;
		// Pages 1 to 6 sit at x -125, -75, -25, 25, 75 and 125, one step of 50 apart, each with a
		// child named "active".
		for (int i = 1; i <= 6; i++) Switch("active", Make("page" + i, navigation, -175 + 50 * i, 0, 0).transform);
		Button("prev", navigation, -250, 0);
		Button("next", navigation, 250, 0);
		Transform backs = Make("Backs", camera, 0, 0, 190).transform;
		for (int i = 1; i <= 6; i++) Switch("" + i, backs, typeof(MeshRenderer));
		// The ComingSoon object, directly under Scene:Levels, gets its own row of the same social
		// buttons.
		Social(Make("ComingSoon", levels, 0, 0, -60).transform, -250);

		// The Level box and the Locked object are both placed 5000 below Scene:Levels. Level is a
		// solid 40 by 40 box tagged "Level".
		GameObject level = Box("Level", levels, 0, -5000, 40, 40, "Level");
		Transform open = Make("level_open", level.transform, 0, 0, 0, typeof(OneAnimation)).transform;
		Make("Text:Level", open, 0, 0, 0, typeof(TextMesh));
		// The stars sit at x 0, 15 and 30, 15 below level_open.
		for (int i = 1; i <= 3; i++) Switch("star", Make("star:" + i, open, -15 + 15 * i, -15, 0).transform);
		Switch("hover", open);
		Switch("level_close", level.transform);
		Make("Text:Need", Make("Locked", levels, 0, -5000, 0).transform, 0, 0, 0, typeof(TextMesh));

		// The camera is made first at (0, 3000, -100) and the menu as its child. The menu's
		// localPosition is then set to (0, 0, 50), because Switch always places it at the origin.
		Transform settings = Switch("Menu:Settings", View("Camera:Settings", null, 0, 3000, 384).transform).transform;
		settings.parent.gameObject.AddComponent<MenuUniversal>();
		settings.localPosition = new Vector3(0, 0, 50);
		Button("Button:BackSettings", settings, -400, -300);
		// The seven checkboxes run from y 240 down to y -120 in steps of 60, each with a child
		// named "Active".
		for (int i = 1; i <= 7; i++) Switch("Active", Box("Checkbox." + i, settings, -300, 300 - 60 * i, 40, 40).transform);

		// Camera:Sharing is made with Make and a MenuCamera, not with View, so it has no Camera
		// component and no orthographic size set. It stands at the same place as Camera:Settings.
		Transform sharing = Switch("Menu:Sharing", Make("Camera:Sharing", null, 0, 3000, -100, typeof(MenuCamera)).transform).transform;
		sharing.localPosition = new Vector3(0, 0, 50);
		Button("Button:BackSharing", sharing, -400, -300);
		// Integer division lays the eleven buttons out in rows of three. Button 1 is at (200, 200)
		// and button 3 at (400, 200). Button 11, with (11 - 1) % 3 = 1 and (11 - 1) / 3 = 3, lands
		// at (200, -100).
		for (int i = 1; i <= 11; i++) Box("Button:" + i, sharing, 100 + 100 * ((i - 1) % 3), 200 - 100 * ((i - 1) / 3), 80, 40);

		// This object is created last, after every other object of the scene.
		if (debugStart) Make("LoadLvl", null, 0, 0, 0, typeof(LoadLvl));
	}

	static void Level()
	{
		// The camera starts at (-100, -50, -100) with orthographic size 150 and is given the
		// player to follow further down.
		Camera view = View("Camera", null, -100, -50, 150);
		Transform camera = view.transform;
		CameraMain follow = camera.gameObject.AddComponent<CameraMain>();
		camera.gameObject.AddComponent<LoadVars>();
		camera.gameObject.AddComponent<SiSpriteCamera>();
		camera.gameObject.AddComponent<counterFPS>();
		Switch("Loading", camera);

		Transform menu = Make("Menu", camera, 0, 0, 20, typeof(StateControl)).transform;
		// The pause button is built by Button, not Switch, so its ActiveControl is added here by
		// hand.
		GameObject pause = Button("Button:Pause", menu, 170, 120);
		pause.AddComponent<ActiveControl>();
		pause.AddComponent<ButtonPause>();
		Transform paused = Switch("Pause", menu).transform;
		Button("Button:Levels", paused, -60, 0);
		Button("Button:Replay", paused, 0, 0);
		// The sound on and off buttons overlap at (60, 0), each with its own ActiveControl.
		Box("Button:Sound:On", paused, 60, 0, 40, 40).AddComponent<ActiveControl>();
		Box("Button:Sound:Off", paused, 60, 0, 40, 40).AddComponent<ActiveControl>();
		Transform win = Switch("Win", menu).transform;
		Button("Button:Next", win, 0, -60);
		Transform texts = Make("TextsStars", win, 0, 0, 0).transform;
		for (int i = 1; i <= 3; i++)
		{
			// Stars 1 to 3 sit at x -40, 0 and 40. Their text objects "Textstar:1" to "Textstar:3"
			// go under TextsStars instead.
			Switch("active", Make("Star." + i, win, -80 + 40 * i, 40, 0).transform);
			Switch("Textstar:" + i, texts);
		}
		Switch("BG", win, typeof(MeshRenderer));
		Switch("BGLight", win, typeof(MeshRenderer));
		Make("black1px", win, 0, 0, 0);
		GameObject body = Make("CatWinBody", win, 0, 0, -1, typeof(SiSprite));
		// These are the four corners of a unit quad, in the order bottom-left, top-left,
		// top-right, bottom-right.
		Set(body.GetComponent<SiSprite>(), "vertices", new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(0.5f, -0.5f, 0) });
		body.AddComponent<CatWinBody>();
		Make("CatWinFace", win, 0, 10, -2, typeof(CatWinFace));
		Transform lose = Switch("Lose", menu).transform;
		Make("BG", lose, 0, 0, 0, typeof(MeshRenderer));
		Make("TextLoose", lose, 0, 0, 0);
		Make("black1px", lose, 0, 0, 0);

		Transform audio = Make("Audio", null, 0, 0, 0).transform;
		foreach (string sound in new[] { "Bump", "Wind", "Score.1", "Score.2", "Score.3", "Score.4" }) Make(sound, audio, 0, 0, 0, typeof(AudioSource));
		Make("Right", null, 300, 0, 0);
		Make("Left", null, -300, 0, 0);
		Make("Top", null, 0, 300, 0);
		Make("Bottom", null, 0, -200, 0);

		// The four layers under "16:9" sit at z 40, 50, 60 and 70.
		Transform wide = Make("16:9", null, 0, 0, 0).transform;
		for (int i = 1; i <= 4; i++) Layer(Switch("" + i, wide), 30 + 10 * i);
		// Layer returns its object so that the tag can be set on the "4:3" layer in the same line.
		Layer(Make("4:3", null, 0, 0, 0), 50).tag = "4:3";
		Make("Colors", null, 0, 0, 30, typeof(MeshRenderer), typeof(ActiveControl), typeof(Huezator));
		// The tag is set through transform.parent, so it lands on the Vector object and not on its
		// child Round.
		Make("Round", Make("Vector", null, 0, 0, -5, typeof(Vector)).transform, 0, 0, 0, typeof(MeshRenderer)).transform.parent.tag = "Vector";

		// The player is a solid 12 by 12 box at (-150, -85), so its bottom is at -91.
		GameObject player = Box("Player", null, -150, -85, 12, 12);
		player.AddComponent<Rigidbody>();
		player.AddComponent<CatPlayer>();
		// follow is the CameraMain added to the level camera, so that camera follows the player.
		follow.followObject = player;
		Switch("StateFly", player.transform, typeof(FixedRotate));
		Transform stand = Switch("StateStand", player.transform).transform;
		foreach (string eyes in new[] { "eyes-close", "eyes-open-1", "eyes-open-2", "eyes-open-3" }) Switch(eyes, stand);
		Switch("StateWater", player.transform);
		Make("Pupil", Switch("StateAim", player.transform).transform, 0, 0, 0);
		Switch("StateDie", player.transform);
		// Dark is scaled to 1000 by 1000 in x and y.
		Switch("Dark", player.transform).transform.localScale = new Vector3(1000, 1000, 1);
		Make("Shadow", null, 0, -100, 1, typeof(CatShadow)).GetComponent<CatShadow>().followObj = player;

		Transform grounds = Make("Grounds", null, 0, 0, 0).transform;
		// The ground is centred at y -110 and 20 high, so its top is at -100.
		Box("Ground", grounds, 0, -110, 600, 20, "Ground");
		// The platform is centred at -97 and 6 high, so its top at -94 is 3 below the player's
		// bottom at -91.
		XYMoving moving = Box("Platform", grounds, -150, -97, 40, 6, "Ground").AddComponent<XYMoving>();
		// xy0 and xy1 are 10 apart on x, from -155 to -145, around the platform's starting x of
		// -150.
		Set(moving, "xy0", new Vector3(-155, -97, 0));
		Set(moving, "xy1", new Vector3(-145, -97, 0));
		Set(moving, "speedMove", 2f);
		for (int i = 0; i < 3; i++)
		{
			// The three score triggers are stacked above the player at y -70, -55 and -40.
			GameObject score = Box("Score", null, -150, -70 + 15 * i, 8, 8, "Score", true);
			score.AddComponent<MeshRenderer>();
			score.AddComponent<Score>();
			score.AddComponent<ScoreBall>();
		}

		Box("Spike", null, -200, -95, 10, 10, "Spike", true);
		GameObject spider = Box("Spider", null, 100, -85, 16, 10, "Spider", true);
		spider.AddComponent<Spider>();
		Make("Body", spider.transform, 0, 0, 0, typeof(SpiderBody));
		Make("Leg", spider.transform, 0, 0, 0, typeof(SpiderLeg));
		// The stone is a Rigidbody box 125 above the spider at the same x of 100.
		GameObject stone = Box("Stone", null, 100, 40, 10, 10);
		stone.AddComponent<Rigidbody>();
		stone.AddComponent<Stone>();
		stone.AddComponent<LiveControl>();
		// The SpiderGo box is tagged "Spider", like Spider, and its Body child carries
		// SpiderGoBody.
		Make("Body", Box("SpiderGo", null, 200, 60, 10, 10, "Spider", true).AddComponent<SpiderGo>().transform, 0, 0, 0, typeof(SpiderGoBody));
		Transform hedgehog = Box("Hedgehog", null, 240, -94, 12, 10, "Hedgehog", true).AddComponent<Hedgehog>().transform;
		foreach (string state in new[] { "Stay", "Fly", "Go" }) Switch(state, hedgehog);
		Transform frog = Box("Frog", null, 150, -94, 12, 10, "Frog", true).AddComponent<Frog>().transform;
		Transform frogBody = Switch("body1", frog).transform;
		for (int i = 1; i <= 4; i++) Switch("eye" + i, frogBody);
		Switch("body2", frog);
		// Water sits at the origin of its parent Lake, so it ends up at Lake's (-250, -85), the
		// same x and y as Fish.
		Box("Water", Make("Lake", null, -250, -85, 0).transform, 0, 0, 60, 30, "Water", true).AddComponent<Water>();
		Box("Sand", null, -90, -95, 30, 10, "Sand", true);
		Transform fish = Make("Fish", null, -250, -85, 5, typeof(Fish)).transform;
		Switch("Stay", fish);
		Switch("Go", fish);

		Transform particles = Make("WindParticles", null, 0, -1000, 0).transform;
		particles.tag = "WindParticles";
		GameObject wind = Make("Wind", null, 40, 0, 0);
		wind.tag = "Wind";
		wind.transform.localScale = new Vector3(40, 150, 1);
		Wind blow = wind.AddComponent<Wind>();
		// The eight particles go into the Wind fields particle1 to particle8 as GameObjects and
		// are made under WindParticles, 1000 below the origin.
		for (int i = 1; i <= 8; i++) Set(blow, "particle" + i, Make("WindParticle" + i, particles, 0, 0, 0, typeof(MeshRenderer), typeof(WindParticle)));

		Transform platform = Box("DestructionPlatform", null, -60, 20, 50, 20, "DestructionPlatform", true).transform;
		platform.gameObject.AddComponent<DestructionPlatform>();
		Transform rack = Switch("Rack", platform).transform;
		for (int i = 1; i <= 5; i++)
		{
			// The five rack colliders sit at local x -20 to 20. Each is a 1 by 1 box scaled by
			// (10, 4), and each is tagged "Ground" while the platform itself is a trigger.
			GameObject part = Box("Collider" + i, rack, -30 + 10 * i, -2, 1, 1, "Ground");
			part.transform.localScale = new Vector3(10, 4, 1);
			part.AddComponent<RackCollider>();
		}

		Transform snail = Make("Ylitka", null, 250, -80, 5, typeof(Ylitka)).transform;
		for (int i = 1; i <= 9; i++) Switch("shell" + i, snail);
		for (int i = 1; i <= 3; i++) Switch("body" + i, snail);
		for (int i = 1; i <= 5; i++) Switch("eye" + i, snail, typeof(YlitkaEye));
		Make("Jmyxa", null, 0, 100, 5, typeof(Jmyxa));
		GameObject worm = Make("GlowWorm", null, -50, 120, 5, typeof(GlowWorm), typeof(rotate));
		SiSprite sprite = worm.AddComponent<SiSprite>();
		Set(sprite, "boolAnimate", true);
		// Entries 1 and 2 of the arrays below describe two 32 by 32 frames side by side, at x 0
		// and 32, matching saAnimateCount 2. Entry 0 holds zeros and an empty name.
		Set(sprite, "saAnimateCount", 2);
		Set(sprite, "animationFPS", 2f);
		Set(sprite, "saAnimationSizeX", new[] { 0, 32, 32 });
		Set(sprite, "saAnimationSizeY", new[] { 0, 32, 32 });
		Set(sprite, "saAnimationPosX", new[] { 0, 0, 32 });
		Set(sprite, "saAnimationPosY", new[] { 0, 0, 0 });
		Set(sprite, "saAnimationName", new[] { "", "GlowWorm[1,2]", "GlowWorm[2,2]" });
		Make("Lava", null, 0, -150, 10, typeof(Lava));
		Make("Particle", null, 0, -1000, 0, typeof(MeshRenderer));
		Make("Snow", null, 0, 0, -32, typeof(ParticlesSnow));
	}

	/// <summary>
	/// The mesh has only two vertices, at opposite corners of a unit square. With the 800 by 600
	/// scale, its corners are 800 by 600 apart.
	/// </summary>
	static GameObject Layer(GameObject layer, float z)
	{
		layer.transform.localPosition = new Vector3(0, 0, z);
		layer.transform.localScale = new Vector3(800, 600, 1);
		layer.AddComponent<MeshRenderer>();
		layer.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, 0.5f, 0) } };
		layer.AddComponent<Parallax>();
		return layer;
	}
}
