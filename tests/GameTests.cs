using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's scripts on the start's own levels, run on the stand-in's frames with scripted keys.
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this capture starts empty per test. It does
	/// keep growing across several Begin calls inside one test, and Printed searches all of it.
	/// </summary>
	StringWriter output = new StringWriter();

	// A fresh scene, time and prefs; the splash with its kept root, then the level asked for.
	void Begin(int level, params (string key, int value)[] prefs)
	{
		Engine.Reset();
		// The store's answer and the random seed are static and outlive the previous test, so they
		// are reset along with the engine.
		OuyaSDK.answerPaid = false;
		UnityEngine.Random.seed = 3;
		Console.SetOut(output);
		Levels.Register();
		// These are set after Reset, which clears all prefs, and before the splash, so the first
		// scripts to wake already see them.
		foreach (var pref in prefs) PlayerPrefs.SetInt(pref.key, pref.value);
		Application.LoadLevel(0);
		// LoadLevel only queues the index. The first frame loads and wakes the level at its end,
		// and the second runs its Start and Update.
		Wait(2 * Engine.step);
		if (level != 0) Application.LoadLevel(level);
		Wait(2 * Engine.step);
	}

	/// <summary>
	/// Play stops once Time.time reaches the target, less 0.0001. So from time 0, Wait(0.5f) runs
	/// exactly 30 frames, ending at frame 30 = 0.5 s.
	/// </summary>
	static void Wait(float seconds) { Game.Play(Time.time + seconds); }
	/// <summary>
	/// The window from 0 to 100000 covers any game time, so the key is down on every frame until
	/// the target time.
	/// </summary>
	static void Hold(string key, float seconds) { Game.Play(Time.time + seconds, key + "@0-100000"); }
	static void Press(string key) { Hold(key, Engine.step); }
	static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	static Vector3 Position(string name) { return GameObject.Find(name).transform.position; }
	static string Text { get { return Find<TextMesh>("Text").text; } }
	static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	/// <summary>
	/// In a playing level, the Main Camera has no LevelLoader, so this reads false. It needs a Main
	/// Camera in the scene, or Find returns null and the call throws.
	/// </summary>
	static bool InMenu { get { return Find<LevelLoader>("Main Camera") != null; } }

	static void AssertBackInMenu(int personality, int level)
	{
		Assert.True(InMenu);
		Assert.Equal(personality, Pref("Personality"));
		Assert.Equal(level, Pref("Level"));
	}

	// Each printed line of the given kind, with its game time.
	List<(float time, string line)> Printed(string pattern)
	{
		// Engine.Print right-aligns the time in 7 characters and adds two spaces before the line.
		// For example, "   5.00  LoadLevel 1" gives (5.00, "LoadLevel 1").
		return output.ToString().Split('\n').Select(l => Regex.Match(l, @"^\s*(\S+)  (" + pattern + ")")).Where(m => m.Success)
			.Select(m => (float.Parse(m.Groups[1].Value), m.Groups[2].Value)).ToList();
	}

	/// <summary>
	/// The UnityScript Array holds plain objects, so each line is cast back to string.
	/// </summary>
	static List<string> Lines(UnityScript.Lang.Array lines) { return Enumerable.Range(0, lines.length).Select(i => (string)lines[i]).ToList(); }

	[Fact]
	public void SplashLoadsTheMenuAfterFiveSeconds()
	{
		Begin(0);
		Wait(4.9f);
		Assert.NotNull(GameObject.Find("Splash"));
		Wait(0.2f);
		Assert.True(InMenu);
	}

	[Fact]
	public void MenuZoomsInCountsWonLevelsAndPlaysTheNextOnO()
	{
		Begin(1, ("Level", 4));
		Wait(1);
		Camera cam = Find<Camera>("Main Camera");
		Assert.InRange(cam.fieldOfView, 30, 59);
		Assert.Equal(new[] { "tallyA1", "tallyB1" }, Engine.objects.Where(o => o.name.StartsWith("tally") && o.GetComponent<Renderer>().enabled).Select(o => o.name));
		Assert.Equal("Press O to Play", Text);
		Press("o");
		// The field of view is taken right after the press, so a smaller value later shows that
		// the O press started a further zoom.
		float zoomed = cam.fieldOfView;
		Wait(0.5f);
		Assert.True(cam.fieldOfView < zoomed);
		Wait(0.6f);
		Assert.Equal(4, Find<IsLightVisible>("Main Camera").gameLevel);
	}

	[Fact]
	public void MenuPromptAndChoiceFollowProgress()
	{
		Begin(1);
		Press("o");
		Wait(1.1f);
		Assert.NotNull(Find<Level0>("Text"));

		Begin(1, ("Level", 15));
		Press("o");
		Wait(1.1f);
		Assert.Equal("Chapter 3 will be\navailable soon", Text);
		Assert.True(InMenu);
		Assert.Empty(Printed("store: .*"));

		Begin(1, ("Level", 8));
		// Set after Begin, because Begin puts the store back to unpaid.
		OuyaSDK.answerPaid = true;
		Press("o");
		Wait(0.1f);
		Assert.Equal(1, Pref("bought"));
		Assert.Equal("Press O to Play", Text);
		Press("o");
		Wait(1.1f);
		Assert.Equal(8, Find<IsLightVisible>("Main Camera").gameLevel);

		List<int> chosen = new List<int>();
		for (int seed = 0; seed < 40; seed++)
		{
			Begin(1, ("Level", 4));
			// Reseeding between Begin and the press varies only the menu's random pick. Across 40
			// seeds, the pick must be either the saved level 4 or the house at 21, with the house
			// coming up at least once and at most 10 times.
			UnityEngine.Random.seed = seed;
			Press("o");
			Wait(1.1f);
			chosen.Add(Find<IsLightVisible>("Main Camera").gameLevel);
		}
		Assert.Equal(new[] { 4, 21 }, chosen.Distinct().OrderBy(level => level));
		Assert.InRange(chosen.Count(level => level == 21), 1, 10);
	}

	[Fact]
	public void StoreAnswersUnpaidSoTheOfferStaysAndCanBeAskedAgain()
	{
		Begin(1, ("Level", 8));
		Wait(0.1f);
		Assert.Equal("Press O to Buy the next\nchapter for $0.99", Text);
		Press("o");
		Wait(0.5f);
		Press("o");
		Wait(1.1f);
		// Each of the two O presses asks the store once, and both times it answers unpaid.
		Assert.Equal(2, Printed("store: com-examplemaker-litl-chapter2 unpaid").Count);
		Assert.Equal(0, Pref("bought"));
		Assert.Equal(0, Pref("Buying"));
		Assert.Equal("Press O to Buy the next\nchapter for $0.99", Text);
		Assert.True(InMenu);
	}

	[Fact]
	public void IntroTalksOnItsTimetable()
	{
		Begin(2);
		float start = Time.time;
		string[] said = { "Look at the light, pretty one.", "", "Just come up the ramp. Keep looking at the light.", "",
			"As far as you're concerned. I AM the light.", "", "When you get here just jump across to me.", "",
			"Keep looking at me though. I'll get upset if you don't.", "" };
		// Each line shows for 5 seconds, then the text stays blank for 3 seconds. For example, the
		// first line runs from 0 to 5, blank from 5 to 8, and the second line starts at 8. Each
		// check falls 0.1 s after a switch.
		float[] from = { 0, 5, 8, 13, 16, 21, 24, 29, 32, 37 };
		for (int i = 0; i < said.Length; i++)
		{
			Game.Play(start + from[i] + 0.1f);
			Assert.Equal(said[i], Text);
		}
		Wait(10);
		Assert.Equal("", Text);
	}

	[Fact]
	public void LaterTalkIsDarkAfterALossAtMostSevenLinesAndResetsPersonality()
	{
		Begin(3, ("Personality", -1));
		float start = Time.time;
		Wait(300);
		Assert.Equal(0, Pref("Personality"));
		Level1plus talk = Find<Level1plus>("Text");
		// Substring(12) drops the 12 characters of the prefix Text shows ", and TrimEnd drops the
		// closing quote.
		var shown = Printed("Text shows \".*\"").Select(p => (p.time - start, p.line.Substring(12).TrimEnd('"'))).ToList();
		var lines = shown.Where(p => p.Item2 != "").ToList();
		Assert.Equal(7, lines.Count);
		Assert.InRange(lines[0].Item1, 15, 30);
		for (int i = 1; i < lines.Count; i++) Assert.InRange(lines[i].Item1 - lines[i - 1].Item1, 30, 45);
		// Each line must be cleared 5 s after it appears, within 0.05 s, which is 3 frames.
		foreach (var line in lines) Assert.Contains(shown, p => p.Item2 == "" && Math.Abs(p.Item1 - line.Item1 - 5) < 0.05f);
		Assert.All(lines, line => Assert.Contains(line.Item2, Lines(talk.DarkLines)));
		Assert.Contains(lines, line => !Lines(talk.NormalLines).Contains(line.Item2));
	}

	[Fact]
	public void LaterTalkIsGentleAfterAWin()
	{
		Begin(3, ("Personality", 1));
		Wait(200);
		Level1plus talk = Find<Level1plus>("Text");
		var lines = Printed("Text shows \".+\"").Select(p => p.line.Substring(12).TrimEnd('"')).ToList();
		Assert.NotEmpty(lines);
		Assert.All(lines, line => Assert.Contains(line, Lines(talk.NormalLines)));
		Assert.Contains(lines, line => !Lines(talk.DarkLines).Contains(line));
	}

	[Fact]
	public void LookingAtTheLightBrightensItAndReachingItWins()
	{
		Begin(3, ("Level", 9));
		Assert.Equal(1, Pref("TimesPlayed"));
		Wait(0.3f);
		Camera cam = Find<Camera>("Main Camera");
		Assert.True(cam.fieldOfView < 30);
		Press("p");
		Assert.Equal(0, Pref("Level"));
		Wait(4);
		Assert.Equal(0, Pref("LV"));
		Assert.True(cam.backgroundColor.r > 0.5f);
		// From z = 0, the trigger contact comes at 29.5 s, so 32 s of walking leaves margin.
		Hold("w", 32);
		AssertBackInMenu(1, 4);
	}

	[Fact]
	public void TurningAwayOrTheMenuButtonLosesTheLevel()
	{
		Begin(3, ("Level", 3));
		Wait(2);
		// At 90 degrees a game second, 2 seconds of a turns the player 180 degrees away from the
		// light.
		Hold("a", 2);
		Assert.Equal(1, Pref("LV"));
		Assert.True(Find<Camera>("Main Camera").backgroundColor.r < 0.9f);
		Wait(8);
		AssertBackInMenu(-1, 3);

		Begin(3, ("Level", 3));
		Wait(2);
		Press("menu");
		Wait(2.1f);
		AssertBackInMenu(-1, 3);
	}

	[Fact]
	public void HouseAndWanderingLevelsKeepTheirOwnCount()
	{
		Begin(21, ("Level", 9));
		Hold("w", 32);
		AssertBackInMenu(1, 9);

		Begin(5, ("Level", 5));
		Wait(2);
		Hold("a", 2);
		Wait(8);
		AssertBackInMenu(-1, 6);
	}

	[Fact]
	public void WanderingLightKeepsAwayThenTheLevelEndsAsWon()
	{
		Begin(12, ("Level", 12));
		Hold("w", 3);
		Vector3 offset = Position("LightA") - Position("Main Camera");
		Assert.Equal("(-150.00, 20.00, 35.00)", offset.ToString());
		Wait(145);
		Assert.Equal(0, Pref("Wander"));
		Wait(3);
		Assert.Equal(1, Pref("Wander"));
		Wait(2.1f);
		AssertBackInMenu(1, 13);
	}

	[Fact]
	public void PlatformsSwapEverySixSecondsAndTheLightOnlyOneWaitsForTheDark()
	{
		Begin(3);
		Wait(5.9f);
		// The last argument compares to 2 decimal places.
		Assert.Equal(0, Position("Platform").y, 2);
		Assert.True(Position("PlatformLightOnlyB").z > 2.9f);
		Wait(6);
		Assert.True(Position("Platform").y > 2.9f);
		Assert.True(Position("PlatformLightOnlyB").z < 0.1f);
		Assert.Equal(0, Position("PlatformLightOnly").x);
		Wait(3);
		Assert.True(Position("Platform").y < 0.5f);
	}

	[Fact]
	public void TheLightOnlyBPlatformWaitsForTheLight()
	{
		Begin(3);
		Wait(2);
		Hold("a", 1);
		float z = Position("PlatformLightOnlyB").z;
		Wait(2);
		Assert.Equal(z, Position("PlatformLightOnlyB").z);
		Assert.True(Position("PlatformLightOnly").x > 1);
	}

	[Fact]
	public void SoundsSpawnOnThePlayerAndFootstepsInterruptTheHeartbeat()
	{
		Begin(3);
		float start = Time.time;
		Transform player = GameObject.Find("Main Camera").transform;
		Assert.Single(Engine.objects, o => o.name.EndsWith("(Clone)") && o.transform.parent == player);
		Wait(360);
		Assert.Equal(3, Engine.objects.Count(o => o.name.EndsWith("(Clone)") && o.transform.parent == player));
		Assert.Null(GameObject.Find("Sounds"));
		// The first Instantiate line is the spawn that happens while the level loads, so it is
		// skipped. Only later spawns are timed.
		var spawns = Printed("Instantiate .*").Skip(1).Select(p => p.time - start).ToList();
		Assert.InRange(spawns[0], 15, 60);
		Assert.InRange(spawns[1] - spawns[0], 60, 300);
		var sounds = Printed("(Footsteps|Heartbeat) (plays|stops)").Select(p => p.line).ToList();
		Assert.Equal(new[] { "Heartbeat plays", "Heartbeat stops", "Footsteps plays", "Footsteps stops", "Heartbeat plays" }, sounds.Take(5));
		Assert.InRange(Printed("Footsteps plays")[0].time - start, 122, 202);

		Begin(21);
		Wait(6.9f);
		Assert.Empty(Printed("House plays"));
		Wait(0.2f);
		Assert.Single(Printed("House plays"));
	}

	[Fact]
	public void EffectsFlickerSpinWaveAndFollow()
	{
		Begin(1);
		Material menuFlash = Find<Renderer>("Flasher").material;
		bool flickered = false;
		// 30 × 60 frames make 30 game seconds. The alpha is checked after every single frame, so
		// even a one-frame flicker is caught.
		for (int i = 0; i < 30 * 60; i++)
		{
			Wait(Engine.step);
			flickered |= menuFlash.color.a == 0;
		}
		Assert.True(flickered);
		Assert.Equal("RGBA(0.600, 0.600, 0.600, 1.000)", menuFlash.color.ToString());

		Begin(3);
		Quaternion turned = GameObject.Find("Shapes").transform.rotation;
		float wave = Find<MeshFilter>("Wave").mesh.vertices[0].y;
		Vector3 offset = Find<CellFollow>("Cell").pos;
		Wait(15.5f);
		Assert.Null(GameObject.Find("Flasher"));
		Assert.NotEqual(turned, GameObject.Find("Shapes").transform.rotation);
		Assert.NotEqual(wave, Find<MeshFilter>("Wave").mesh.vertices[0].y);
		Assert.NotEqual(offset, Find<CellFollow>("Cell").pos);
		Assert.True(Vector3.Distance(Position("Cell"), Position("Follower") + Find<CellFollow>("Cell").pos) < 0.5f);
	}

	[Fact]
	public void RootIsKeptAcrossLevelLoads()
	{
		Begin(0);
		GameObject root = GameObject.Find("Root");
		// The splash has loaded the menu by 5.1 s. Loading a level then tests that Root survives a
		// second load.
		Wait(5.1f);
		Application.LoadLevel(3);
		Wait(0.1f);
		Assert.Same(root, GameObject.Find("Root"));
		Assert.Null(GameObject.Find("Splash"));
	}

	[Fact]
	public void ConsoleEventsAreLoggedByName()
	{
		Begin(1);
		Press("menu");
		Press("pause");
		Press("resume");
		// .NET's MethodInfo.ToString writes a parameterless void method as "Void Name()", so these
		// match each handler's own method.
		Assert.Equal(new[] { "Void OuyaMenuButtonUp()", "Void OuyaMenuAppearing()", "Void OuyaOnPause()", "Void OuyaOnResume()" },
			Printed("Void .*").Select(p => p.line));
	}
}
