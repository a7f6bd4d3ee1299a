/*
 * Plays each job from a fresh start through Play's scene and input commands, then checks the scene
 * objects, statics, PlayerPrefs and the log. Timing is part of what is checked, since each wait
 * advances game time by the given seconds. Progress is read through Main.iSave, indexed as
 * [location, level], where a stored value is the stars won plus 2.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// one short test a job of shared/JOBS.md, played from the start
public class JobTests : Play
{
	[Fact]
	public void StartBootsMainOnceAndShowsTheMenu()
	{
		Game.Start("Preload");
		// at 2.9 s Main is loaded but the splash still shows; it is gone 0.2 s later
		Do("wait 2.9");
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Contains("Flurry: StartSession", Log);
		Assert.Contains("Burstly: createInterstitialPlacement", Log);
		Assert.True(Find("Audio/Background").GetComponent<AudioSource>().isPlaying);
		Assert.NotNull(Find("Scene:Main"));
		Assert.Null(Find("Scene:Levels"));
		Assert.NotNull(Find("Splash"));
		Do("wait 0.2");
		Assert.Null(Find("Splash"));

		// reloading Main must not duplicate the persistent "Main" object, and a reload opens on
		// the level select
		Application.LoadLevel("Main");
		Do("wait 0.1");
		Assert.Single(Host.Objects, go => go.name == "Main");
		Assert.NotNull(Find("Scene:Levels"));
	}

	[Fact]
	public void IntroComicShowsItsFramesAndEndComicFollowsLocationFive()
	{
		Game.Start("Preload");
		// each intro comic frame stays about 3 s, and after the last one the black back is gone
		// too
		Do("wait 3.1");
		Assert.NotNull(Find("Comix/ComixStart1"));
		Do("wait 3");
		Assert.Null(Find("Comix/ComixStart1"));
		Assert.NotNull(Find("Comix/ComixStart2"));
		Do("wait 3");
		Assert.Null(Find("Comix/ComixStart2"));
		Assert.Null(Find("Comix/BlackBack"));

		// every level of locations 1 to 4 at 5 (three stars) opens location 5, and thisLocations =
		// 5 makes the level select open on it
		for (int l = 1; l <= 4; l++) for (int n = 1; n <= 16; n++) Main.iSave[l, n] = 5;
		Main.thisLocations = 5;
		Do("click Button:Levels", "wait 3", "click Level.5-16", "wait 0.5");
		Win();
		// Next after the last level of location 5 starts the end comic instead of a level, with
		// its first frame placed at fComingSoonX
		Do("click Button:Next", "wait 0.1");
		Assert.True(Main.ShowEndComix);
		Assert.NotNull(Find("Comix/ComixEnd1"));
		Assert.Equal(Main.fComingSoonX, Find("Comix/ComixEnd1").transform.position.x);
		Do("wait 3.1");
		Assert.NotNull(Find("Comix/ComixEnd2"));
		Do("wait 3.1");
		Assert.NotNull(Find("Comix/ComixEnd3"));
		Do("wait 3.1");
		// after the third frame the end comic is cleared and its flag reset
		Assert.Null(Find("Comix/ComixEnd3"));
		Assert.False(Main.ShowEndComix);
	}

	[Fact]
	public void MainMenuButtonsHoverAndOpenTheirPages()
	{
		Menu();
		// hovering one button shows only that button's hover child
		Do("move Button:Rate", "wait 0.1");
		Assert.NotNull(Find("Button:Rate/hover"));
		Assert.Null(Find("Button:Levels/hover"));
		// Rate and Facebook open their URLs, logged as "[url] ..."; Twitter is checked only
		// through its analytics event
		foreach (string button in new[] { "Rate", "Facebook", "Twitter" }) Do("click Button:" + button);
		Assert.Contains("[url] " + Main.urlMarket, Log);
		Assert.Contains("ALCloud: Event GotoMarket", Log);
		Assert.Contains("[url] " + Main.urlFacebook, Log);
		Assert.Contains("ALCloud: Event GotoSocial Twitter", Log);
		Do("click Button:Sharing");
		Assert.NotNull(Find("Menu:Sharing"));
		Do("click Button:BackSharing", "click Button:Settings");
		Assert.NotNull(Find("Menu:Settings"));
		Do("click Button:BackSettings", "click Button:Levels");
		Assert.Equal("Scene:Levels", Main.MenuState);
		// the 0.3 s wait lets the menu come back before Quit, which the host records as hasQuit
		Do("click Button:Back", "wait 0.3", "click Button:Quit");
		Assert.Contains("[quit]", Log);
		Assert.True(Host.hasQuit);
	}

	[Fact]
	public void SettingsAreTickedSavedAndKeptAtTheNextStart()
	{
		Menu();
		// the three clicks leave sound off and colors on, both in the checkboxes and in
		// PlayerPrefs as the strings "false" and "true"
		Do("click Button:Settings", "click Checkbox.5", "click Checkbox.6", "click Checkbox.2");
		Assert.Null(Find("Checkbox.5/Active"));
		Assert.NotNull(Find("Checkbox.2/Active"));
		Assert.False(Find("Audio/Background").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("false", PlayerPrefs.GetString("bSettingSound"));
		Assert.Equal("true", PlayerPrefs.GetString("bSettingColors"));
		Do("click Button:BackSettings", "quit");
		Assert.NotNull(Find("Scene:Main"));

		// setting the flags to true before restarting means only the saved prefs can turn them off
		// again
		Main.bSettingSound = Main.bSettingMusic = true;
		Game.Start("Preload");
		Do("wait 0.1");
		Assert.False(Main.bSettingSound);
		Assert.False(Main.bSettingMusic);
		Assert.True(Main.bSettingColors);
		Assert.False(Find("Audio/Background").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void SharingButtonsOpenTheirUrls()
	{
		Menu();
		// sharing buttons are numbered into urlSharing, so Button:1 and Button:11 open entries 1
		// and 11
		Do("click Button:Sharing", "click Button:1", "click Button:11", "click Button:BackSharing");
		Assert.Contains("[url] " + Main.urlSharing[1], Log);
		Assert.Contains("[url] " + Main.urlSharing[11], Log);
		Assert.Contains("ALCloud: Event GotoSharing 11=", Log);
		Assert.NotNull(Find("Scene:Main"));
	}

	[Fact]
	public void LevelSelectShowsProgressStarsAndLoadsALevel()
	{
		// 5 is three stars and 3 is one star, so progress reads 4 of 240 (5 locations × 16 levels
		// × 3 stars)
		Main.iSave[1, 1] = 5;
		Main.iSave[1, 2] = 3;
		Menu();
		Do("click Button:Levels", "wait 0.5");
		Assert.Equal("4/240", Find("Text:Progress").GetComponent<TextMesh>().text);
		Assert.NotNull(Find("Level.1-1/level_open/star:3/star"));
		Assert.NotNull(Find("Level.1-2/level_open/star:1/star"));
		Assert.Null(Find("Level.1-2/level_open/star:2/star"));
		// location 2 stays locked until 16 stars are won in the locations before it
		Assert.Equal("Need 16+ Stars", Find("Locked.2/Text:Need").GetComponent<TextMesh>().text);
		// a second click within 0.2 s is not taken
		Do("click next", "click next", "wait 3");
		// only one of the two "next" clicks is taken, so the select moves from location 1 to 2
		Assert.Equal(2, Main.thisLocations);
		Assert.NotNull(Find("Navigation/page2/active"));
		Assert.True(Find("Camera/Backs/2").renderer.material.color.a > 0.2f);
		// dragging 500 px to the right swipes back to location 1
		Do("press 300 384", "move 800 384", "release", "wait 3");
		Assert.Equal(1, Main.thisLocations);
		Do("click Level.1-2");
		Assert.Equal("Level.1-2", Application.loadedLevelName);
	}

	[Fact]
	public void PlayingALevelAimsLaunchesCollectsAndWinsThreeStars()
	{
		Level("Level.1-1");
		// the level starts with three score items left to collect
		Assert.Equal(3, LoadVars.intScoreLvl);
		Vector3 cat = Game.ScreenPoint(Find("Player").transform.position).Value;
		// pulling back from the cat aims it; the aim state and 19 Round clones show while the
		// press is held
		Do("press Player", "move " + cat.x + " " + (cat.y - 200), "wait 0.1");
		Assert.NotNull(Find("Player/StateAim"));
		Assert.Equal(19, Host.Objects.Count(go => go.name == "Round(Clone)"));
		Do("release", "wait 0.3");
		Assert.NotNull(Find("Player/StateFly"));
		Do("wait 2.5");
		// one launch takes all three items, so the win gives three stars, saved as 3 + 2 = 5
		Assert.Equal(0, LoadVars.intScoreLvl);
		Assert.Equal("Win", LoadVars.GameState);
		Assert.NotNull(Find("Menu/Win/Star.3/active"));
		Assert.Contains("ALCloud: Event Level.1-1 Win=3", Log);
		Assert.Equal(5, Main.iSave[1, 1]);
		Assert.True(Find("Menu/Win/Star.1/active").transform.localScale.x > 0.5f);
	}

	[Fact]
	public void TouchingASpikeKillsTheCatAndShowsTheLoseScreen()
	{
		Level("Level.1-1");
		// a 100 px sideways drag sends the cat onto a spike: it shows the die state after 1 s and
		// the lose screen a second later, without the pause button
		Drag(100, 0);
		Do("wait 1");
		Assert.NotNull(Find("Player/StateDie"));
		Assert.Null(Find("Menu/Lose"));
		Do("wait 1");
		Assert.Equal("Lose", LoadVars.GameState);
		Assert.NotNull(Find("Menu/Lose"));
		Assert.Null(Find("Menu/Button:Pause"));
		Assert.Contains("ALCloud: Event Level.1-1 Lose=", Log);
	}

	[Fact]
	public void PauseMenuPausesResumesReplaysAndSwitchesSound()
	{
		Level("Level.1-1");
		Do("click Button:Pause");
		Assert.Equal("Pause", LoadVars.GameState);
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Find("Menu/Pause"));
		// held over two frames, Escape switches once
		foreach (string state in new[] { "", "Pause" })
		{
			Host.key = KeyCode.Escape;
			Host.Frame(1f / 30);
			Host.Frame(1f / 30);
			Host.key = KeyCode.None;
			Host.Frame(1f / 30);
			Assert.Equal(state, LoadVars.GameState);
		}
		// a resumed level runs at timeScale 5, and a paused one at 0
		Do("key Escape");
		Assert.Equal("", LoadVars.GameState);
		Assert.Equal(5, Time.timeScale);
		Assert.Null(Find("Menu/Pause"));
		// after this Escape the game is paused again, and a screen drag still pans the camera
		Do("wait 1.1", "key Escape", "press 512 384", "move 312 384", "wait 0.5");
		Assert.True(Find("Camera").transform.position.x > -100);
		Do("release", "key Escape", "click Button:Pause");
		Assert.Equal("Pause", LoadVars.GameState);
		// the single sound button turns both sound and music off, saves them and stops the
		// background music
		Do("click Button:Sound:On");
		Assert.False(Main.bSettingSound || Main.bSettingMusic);
		Assert.Equal("false", PlayerPrefs.GetString("bSettingMusic"));
		Assert.False(Main.acMusicBackgroundAS.isPlaying);
		Assert.NotNull(Find("Button:Sound:Off"));
		GameObject cat = Find("Player");
		Do("click Button:Replay");
		Assert.Equal("Level.1-1", Application.loadedLevelName);
		// a destroyed Unity object compares as false, so the old cat must be gone after Replay
		Assert.False(cat);
		Do("wait 0.5", "key Escape", "click Button:Levels", "wait 0.1");
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.NotNull(Find("Scene:Levels"));
	}

	[Fact]
	public void ProgressIsSavedAndOpenedAtTheNextStart()
	{
		// menu entry saves iSave into PlayerPrefs as 102 ';'-separated parts, 6 × 17 being the
		// size of iSave, with a timestamp in seconds taken within the last 5 s
		Main.iSave[2, 3] = 4;
		Menu();
		Assert.Equal(102, PlayerPrefs.GetString("iSave").Split(';').Length);
		Assert.True(PlayerPrefs.GetInt("timestampSave") > 0);
		Assert.InRange(Main.GetCurrentUnixTimestampMillis() / 1000, PlayerPrefs.GetInt("timestampSave"), PlayerPrefs.GetInt("timestampSave") + 5);
		// clearing iSave means only the saved prefs can bring back the 4 at the next start
		Main.iSave = new int[6, 17];
		Game.Start("Preload");
		Do("wait 0.1");
		Assert.Equal(4, Main.iSave[2, 3]);
	}

	[Fact]
	public void AnalyticsEventsReachTheStandInsAndNoAdIsShown()
	{
		Level("Level.1-1");
		Assert.Contains("Flurry: LogEvent Main", Log);
		Assert.Contains("Flurry: LogEvent Level.1-1", Log);
		Do("key Escape", "click Button:Levels", "wait 0.1");
		// the ad timer is set ahead of realtime, so no interstitial or ad is requested when
		// leaving the level
		Assert.True(ALCloud.fAdLastShow > Time.realtimeSinceStartup);
		Assert.DoesNotContain("showInterstitial", Log);
		Assert.DoesNotContain("showAd", Log);
		// while this listener flag is set the game stops time, and clearing it brings timeScale
		// back to 5
		ChartBoostAndroidEventListener.bChartBoostShowing = true;
		Do("wait 0.1");
		Assert.Equal(0, Time.timeScale);
		ChartBoostAndroidEventListener.bChartBoostShowing = false;
		Do("wait 0.1");
		Assert.Equal(5, Time.timeScale);
	}

	[Fact]
	public void StoneKillsTheSpiderAndTheMovingPlatformCarriesTheCat()
	{
		Level("Level.1-1");
		Transform cat = Find("Player").transform;
		// the cat starts parented to a moving platform, so its x changes without input
		Assert.Equal("Platform", cat.parent.name);
		float x = cat.position.x;
		Do("wait 1");
		Assert.NotEqual(x, cat.position.x);
		Assert.Equal(-10, Find("Spider").transform.position.z);
		// within 5 s the falling stone removes the spider, and launching the cat unparents it from
		// the platform
		Do("wait 5");
		Assert.Null(Find("Spider"));
		Drag(0, -200);
		Do("wait 0.2");
		Assert.Null(cat.parent);
	}

	[Fact]
	public void AmbientCreaturesMove()
	{
		Level("Level.1-1");
		string[] names = { "Fish", "Jmyxa", "GlowWorm", "Lava", "Lake/Water", "SpiderGo", "Shadow", "Score" };
		Vector3[] before = names.Select(n => Find(n).transform.position).ToArray();
		Vector3 snail = Host.Objects.First(go => go.name.StartsWith("Ylitka")).transform.position;
		Do("wait 3.1");
		for (int i = 0; i < names.Length; i++) Assert.NotEqual(before[i], Find(names[i]).transform.position);
		Assert.NotEqual(snail, Host.Objects.First(go => go.name.StartsWith("Ylitka")).transform.position);
		// the shadow follows the cat's x to within 1 unit
		Assert.Equal(Find("Player").transform.position.x, Find("Shadow").transform.position.x, 1.0);
		// Jmyxa placed at x 200 moves left of 199 within a second
		Put("Jmyxa", 200, 100);
		Do("wait 1");
		Assert.True(Find("Jmyxa").transform.position.x < 199);
		Assert.Equal(1000, Host.Objects.Count(go => go.name == "Particle(Clone)"));
		Assert.Null(Find("4:3"));
		Assert.NotEqual(new Vector3(0, 0, 70), Find("16:9/4").transform.position);
		Assert.Equal(16, GameObject.FindGameObjectsWithTag("Wind").Length - 1);
	}

	[Fact]
	public void SiSpriteStepsItsFramesAndBuildsItsQuad()
	{
		Level("Level.1-1");
		SiSprite sprite = Find("GlowWorm").GetComponent<SiSprite>();
		int frame = sprite.animationIndex;
		Do("wait 0.5");
		Assert.NotEqual(frame, sprite.animationIndex);
		Assert.Equal(4, Find("GlowWorm").GetComponent<MeshFilter>().mesh.vertices.Length);
		Assert.Equal(0.32f, Find("GlowWorm").GetComponent<MeshFilter>().mesh.bounds.size.x, 3);
		MeshFilter filter = Find("GlowWorm").GetComponent<MeshFilter>();
		Mesh before = filter.mesh;
		// setting the private size array through reflection gives a 0.05-wide quad on the next
		// frames, and the replaced mesh is destroyed
		typeof(SiSprite).GetField("saAnimationSizeX", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sprite, new[] { 0, 5, 5 });
		Do("wait 0.5");
		Assert.Equal(0.05f, filter.mesh.bounds.size.x, 3);
		Assert.False(before);
		// MeshChangeVert without arguments returns the quad's vertices; passing them back applies
		// them at once, and the next frame builds a new mesh again
		Vector3[] vertices = sprite.MeshChangeVert();
		vertices[1].x += 1;
		before = filter.mesh;
		sprite.MeshChangeVert(vertices);
		Assert.Equal(vertices[1].x, Find("GlowWorm").GetComponent<MeshFilter>().mesh.vertices[1].x);
		Host.Frame(1f / 30);
		Assert.False(before);
		SiSpriteCamera camera = Find("Camera").GetComponent<SiSpriteCamera>();
		// the camera's aspect follows the host's 16:9 screen
		Assert.Equal(16f / 9, camera.toRealAspect, 3);
		Assert.Equal(300f / 768, camera.toRealResolution, 3);
	}

	[Fact]
	public void LoadLvlOpensLevelTwoOneAfterMainBoots()
	{
		// the LoadLvl start boots Main and then opens Level.2-1, leaving thisLevel at 1
		Game.Start("LoadLvl");
		Do("wait 0.1");
		Assert.Equal("Level.2-1", Application.loadedLevelName);
		Assert.NotNull(Find("Main"));
		Assert.Equal(1, Main.thisLevel);
	}
}
