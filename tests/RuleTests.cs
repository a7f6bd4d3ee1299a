/*
 * Checks the game rules that the jobs rely on, one branch at a time, each from a fresh start
 * through Play's helpers. The star count is driven by the number of launches, and location
 * unlocking by the stars won. Cat placement, drags and timed waits reach the water, sand, wind,
 * frog, platform, border and fall-out branches. Environment and settings are switched only for as
 * long as a test needs them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// the rules, branches and error paths that the jobs rest on
public class RuleTests : Play
{
	/// <summary>
	/// each extra hop is one more launch and costs one star: 1 hop gives 2 stars, saved as 4, and 2
	/// hops give 1 star, saved as 3
	/// </summary>
	[Theory]
	[InlineData(1, 2)]
	[InlineData(2, 1)]
	public void StarsFallWithMoreLaunchesThanTheLevelAllows(int hops, int stars)
	{
		Level("Level.1-1");
		Win(hops);
		Assert.Contains("Win=" + stars, Log);
		Assert.Equal(stars + 2, Main.iSave[1, 1]);
	}

	[Fact]
	public void ProgressIsKeptOnlyWhenBetter()
	{
		// a two-star win must not overwrite a stored three-star 5
		Main.iSave[1, 1] = 5;
		Level("Level.1-1");
		Win(1);
		Assert.Contains("Win=2", Log);
		Assert.Equal(5, Main.iSave[1, 1]);
	}

	[Theory]
	[InlineData(15, false)]
	[InlineData(16, true)]
	public void ALocationOpensAtSixteenStarsForEachBefore(int stars, bool open)
	{
		// for 15, five levels at three stars give 15 and level 16 gets 2 + 0, no star; for 16,
		// level 16 gets 2 + 1, one star, which reaches the limit
		for (int n = 1; n <= stars / 3; n++) Main.iSave[1, n] = 5;
		Main.iSave[1, 16] = 2 + stars % 3;
		Menu();
		Do("click Button:Levels", "wait 0.5");
		Assert.Equal(open, Find("Level.2-1") != null);
		Assert.Equal(!open, Find("Locked.2") != null);
	}

	[Fact]
	public void NextAfterTheSixteenthLevelOpensTheNextLocation()
	{
		// Next after level 16 loads the first level of the following location and moves
		// thisLocations to match
		Level("Level.1-16");
		Win();
		Do("click Button:Next", "wait 0.1");
		Assert.Equal("Level.2-1", Application.loadedLevelName);
		Assert.Equal(2, Main.thisLocations);
	}

	[Fact]
	public void TheIntroComicIsSkippedByAClickOnlyAfterThreeSeconds()
	{
		Game.Start("Preload");
		// a click at 2 s is ignored, and one at 3 s skips the comic straight to the main menu
		Do("wait 2", "click Button:Levels", "wait 1");
		Assert.False(Main.SkipComix);
		Assert.NotNull(Find("Comix/ComixStart1"));
		Do("click Button:Levels");
		Assert.True(Main.SkipComix);
		Assert.Null(Find("Comix/ComixStart1"));
		Assert.NotNull(Find("Scene:Main"));
	}

	[Fact]
	public void LeavingTheBordersLoses()
	{
		Level("Level.1-1");
		// a long diagonal drag carries the cat past the level's borders, which loses without the
		// die state
		Drag(500, -300);
		Do("wait 2.5");
		Assert.Null(Find("Player/StateDie"));
		Assert.Equal("Lose", LoadVars.GameState);
	}

	[Fact]
	public void WaterLiftsTheCatAndHalvesALaunch()
	{
		Level("Level.1-1");
		// the cat is placed in water, where it is pushed up; a 100 px pull then gives an upward
		// speed between 9.7 and 11
		Put("Player", -250, -85);
		Do("wait 0.5");
		Assert.NotNull(Find("Player/StateWater"));
		Assert.True(Find("Player").rigidbody.velocity.y > 0);
		Drag(0, -100);
		Assert.InRange(Find("Player").rigidbody.velocity.y, 9.7f, 11f);
	}

	[Fact]
	public void SandStopsTheCatAndThirdsALaunch()
	{
		Level("Level.1-1");
		// sand stops the cat near where it lands, and a 150 px pull there gives about the same
		// speed as 100 px in water
		Drag(-100, 0);
		Do("wait 1");
		Assert.Equal(Vector3.zero, Find("Player").rigidbody.velocity);
		Assert.InRange(Find("Player").transform.position.x, -112, -70);
		Drag(0, -150);
		Assert.InRange(Find("Player").rigidbody.velocity.y, 9.7f, 9.8f);
	}

	[Fact]
	public void WindPushesTheCatAndPlaysItsSound()
	{
		Level("Level.1-1");
		GameObject particle = Host.Objects.First(go => go.name.StartsWith("WindParticle") && go.name.EndsWith("(Clone)"));
		Vector3 drift = particle.transform.position;
		// at x 40 the wind pushes the cat upward, plays its sound, and its particles drift
		Put("Player", 40, 0);
		Do("wait 0.2");
		Assert.True(Find("Player").rigidbody.velocity.y > 0);
		Assert.True(LoadVars.AudioWind.isPlaying);
		Assert.NotEqual(drift, particle.transform.position);
		Assert.NotNull(Find("WindToTop"));
	}

	[Fact]
	public void EveryShellBodyEyeWindParticleAndScoreSoundComesUp()
	{
		Level("Level.1-1");
		var seen = new System.Collections.Generic.HashSet<string>();
		// shells, bodies, eyes, wind particles and score sounds vary between loads, so 60 reloads
		// gather the names that appear
		for (int i = 0; i < 60; i++)
		{
			Application.LoadLevel("Level.1-1");
			Do("wait 0.1");
			Vector3 cat = Find("Player").transform.position;
			// moving every score item onto the cat collects them all and plays their sounds
			foreach (GameObject score in GameObject.FindGameObjectsWithTag("Score")) score.transform.position = cat;
			Do("wait 0.1");
			seen.UnionWith(Host.Objects.Where(go => go.transform.parent && go.transform.parent.name.StartsWith("Ylitka")).Select(go => go.name));
			seen.UnionWith(Host.Objects.Where(go => go.name.EndsWith("(Clone)") || go.GetComponent<AudioSource>() && go.GetComponent<AudioSource>().isPlaying).Select(go => go.name));
		}
		Assert.Superset(new System.Collections.Generic.HashSet<string> { "shell9", "body3", "eye5", "WindParticle8(Clone)", "Score.4" }, seen);
	}

	[Fact]
	public void FrogCracksWhenTouchedAndMends()
	{
		Level("Level.1-1");
		Transform frog = Host.Objects.First(go => go.name.StartsWith("Frog")).transform;
		// landing on the frog swaps body1 for body2, and body1 is back after about 2 s
		Put("Player", frog.position.x, frog.position.y + 4);
		Do("wait 0.1");
		Assert.NotNull(Find(frog.name + "/body2"));
		Assert.Null(Find(frog.name + "/body1"));
		Do("wait 2.1");
		Assert.NotNull(Find(frog.name + "/body1"));
	}

	[Fact]
	public void DestructionPlatformDropsItsRackThreeSecondsAfterTheCatLands()
	{
		Level("Level.1-1");
		Transform platform = Host.Objects.First(go => go.name.StartsWith("DestructionPlatform")).transform;
		// the rack shrinks its collider when the cat lands and is removed 3 s later
		Put("Player", platform.position.x, platform.position.y + 10);
		Do("wait 0.2");
		Assert.True(Find(platform.name + "/Rack/Collider3").transform.localScale.x < 10);
		Assert.NotNull(Find(platform.name + "/Rack"));
		Do("wait 3");
		Assert.Null(Find(platform.name + "/Rack"));
	}

	[Fact]
	public void WhatFallsOutIsRemoved()
	{
		Level("Level.1-1");
		Put("Stone", 0, -1000);
		Do("wait 0.1");
		Assert.Null(Find("Stone"));
	}

	[Theory]
	[InlineData("ru_RU.UTF-8", "Button:Vkontakte", "Button:WelreRio")]
	[InlineData("en_US.UTF-8", "Button:WelreRio", "Button:Vkontakte")]
	public void OnlyTheSocialButtonOfTheSystemLanguageIsShown(string lang, string shown, string hidden)
	{
		// LANG is changed only while the game starts and is restored before the checks
		string was = System.Environment.GetEnvironmentVariable("LANG");
		System.Environment.SetEnvironmentVariable("LANG", lang);
		Menu();
		System.Environment.SetEnvironmentVariable("LANG", was);
		Assert.True(Find(shown).renderer.enabled);
		Assert.False(Find(hidden).renderer.enabled);
		Do("click " + shown);
		// Substring(7) drops the "Button:" prefix, leaving the network name in the event
		Assert.Contains("ALCloud: Event GotoSocial " + shown.Substring(7), Log);
	}

	[Fact]
	public void ColorsAndDarkGrowWithEachScoreWhenSet()
	{
		Menu();
		// the ticked settings leave no ColorsMenu in the main menu
		Do("click Button:Settings", "click Checkbox.2", "click Checkbox.3", "click Checkbox.7", "click Button:BackSettings", "wait 0.1");
		Assert.Null(Find("ColorsMenu"));
		Do("click Button:Levels", "wait 3", "click Level.1-1", "wait 0.5");
		Material colors = Find("Colors").renderer.material;
		float dark = Find("Player/Dark").transform.localScale.x;
		// a 100 px pull takes one of the three score items, so two are left, the color layer shows
		// and the dark around the cat changes size
		Drag(0, -100);
		Do("wait 0.5");
		Assert.Equal(2, LoadVars.intScoreLvl);
		Assert.True(colors.color.a > 0.2f);
		Assert.NotEqual(dark, Find("Player/Dark").transform.localScale.x);
		Do("wait 1");
		Assert.Contains("fps", Find("FPS Display").guiText.text);
	}
}
