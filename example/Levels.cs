// The start's level builders: the plain objects (no art) that the scripts find by name or have set in the
// inspector. 0 the splash, 1 the menu, 2 the intro, 3 to 20 the later levels (5 and 12 with the wandering
// light), 21 the house.
using System.Reflection;
using UnityEngine;

public static class Levels
{
	public static void Register()
	{
		Engine.levels[0] = Splash;
		Engine.levels[1] = Menu;
		for (int level = 2; level <= 21; level++)
		{
			// A copy is taken on each pass because a C# for loop shares one variable across all
			// passes. Without the copy, every builder would read level after the loop ends, which
			// is 22, and Engine's Load would build that for any index.
			int index = level;
			// Indexes 2 to 21 all go to Playing, which branches on its argument. Every index from
			// 0 to 21 must be set before the first LoadLevel, since Load calls levels[index] with
			// no check.
			Engine.levels[index] = () => Playing(index);
		}
	}

	static void Splash()
	{
		new GameObject("Splash").AddComponent<SplashLevelLoader>();
		GameObject root = new GameObject("Root");
		root.AddComponent<DontDestroy>();
		root.AddComponent<OuyaShowJavaScript>();
		root.AddComponent<OuyaButtons>();
		root.AddComponent<OuyaPurchase>();
	}

	static void Menu()
	{
		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		LevelLoader loader = cam.AddComponent<LevelLoader>();
		loader.textstuff = new GameObject("Text").AddComponent<TextMesh>().transform;
		// LevelLoader's own public fields decide which tally objects exist. Each field whose name
		// starts with tally gets a hidden renderer object of that name, so the menu only has to
		// switch renderers on.
		foreach (FieldInfo field in typeof(LevelLoader).GetFields())
			if (field.Name.StartsWith("tally")) field.SetValue(loader, Shown(field.Name, false).transform);
		Shown("Flasher", true).gameObject.AddComponent<ColorFlasher>().menu = 1;
	}

	static void Playing(int level)
	{
		GameObject cam = new GameObject("Main Camera");
		// The player starts at (0, 1, 0) facing +z, with the identity rotation. The light stands
		// 60 units straight ahead at the same height, so the level opens looking at it.
		cam.transform.position = new Vector3(0, 1, 0);
		cam.AddComponent<Camera>();
		cam.AddComponent<Collider>();
		Renderer light = Shown("LightA", true);
		light.transform.position = new Vector3(0, 1, 60);
		// The camera's collider and this trigger each have the default radius of 0.5. Contacts
		// therefore fires OnTriggerEnter once they come within 1 unit. Walking at 2 units a game
		// second from 60 away, that takes (60 - 1) / 2 = 29.5 seconds.
		light.gameObject.AddComponent<Collider>().isTrigger = true;
		IsLightVisible look = cam.AddComponent<IsLightVisible>();
		look.lightA = light.transform;
		look.whichHit = cam.transform;
		look.gameLevel = level;
		if (level == 5 || level == 12)
		{
			look.mode = 1;
			look.rayDis = 160;		// the wandering light keeps 155 away
			light.gameObject.AddComponent<lightStay>();
		}
		if (level == 21)
		{
			look.house = 1;
			Sound("House").gameObject.AddComponent<waiter>();
		}
		new GameObject("Point light").AddComponent<Light>().transform.position = new Vector3(0, 3, 60);
		GameObject text = new GameObject("Text");
		text.AddComponent<TextMesh>();
		// Level 2 gets the intro talker, levels 3 to 20 get Level1plus, and the house at 21 keeps
		// a text with no talker.
		if (level == 2) text.AddComponent<Level0>();
		else if (level < 21) text.AddComponent<Level1plus>();

		new GameObject("Platform").AddComponent<PlatformMover>().climb = 3;
		PlatformMoverLightOnly sideways = new GameObject("PlatformLightOnly").AddComponent<PlatformMoverLightOnly>();
		sideways.mode = 2;
		sideways.climb = 3;
		PlatformMoverLightOnlyB ahead = new GameObject("PlatformLightOnlyB").AddComponent<PlatformMoverLightOnlyB>();
		ahead.mode = 4;
		ahead.climb = 3;
		Clips(new GameObject("Sounds").AddComponent<PlaySound>());
		Clips(new GameObject("Cries").AddComponent<PlayCry>());
		Sound("Footsteps").gameObject.AddComponent<Footsteps>().beat = Sound("Heartbeat").gameObject;
		Shown("Flasher", true).gameObject.AddComponent<ColorFlasher>();
		new GameObject("Shapes").AddComponent<Rotator>();
		GameObject wave = new GameObject("Wave");
		// Three vertices are enough for the wave script to move and for a test to read the first
		// vertex's y.
		wave.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1) } };
		wave.AddComponent<SinusCurveModifier>();
		new GameObject("Follower").transform.position = new Vector3(0, 1, 5);
		new GameObject("Cell").AddComponent<CellFollow>();
	}

	/// <summary>
	/// Objects made with enabled false exist for scripts to find by name or switch on, but start
	/// unseen.
	/// </summary>
	static Renderer Shown(string name, bool enabled)
	{
		Renderer renderer = new GameObject(name).AddComponent<Renderer>();
		renderer.enabled = enabled;
		return renderer;
	}

	static AudioSource Sound(string name)
	{
		AudioSource audio = new GameObject(name).AddComponent<AudioSource>();
		// Turned off because Engine's Awake plays any AudioSource whose playOnAwake is set.
		// Without this, every such sound would start the moment the level is built.
		audio.playOnAwake = false;
		return audio;
	}

	// Every Clip field gets a sound prefab of its own name, which plays when spawned.
	static void Clips(MonoBehaviour player)
	{
		foreach (FieldInfo field in player.GetType().GetFields())
			if (field.Name.StartsWith("Clip")) field.SetValue(player, Engine.Prefab(field.Name).AddComponent<AudioSource>().transform);
	}
}
