// The start: plays the engine's part. It builds the levels, loads the splash and runs SECONDS of game time at
// 60 frames a game second, holding each KEY@FROM[-TO] from FROM to TO game seconds (one frame when TO is left
// out): o and p go to Input, w walks the Main Camera forward and a/d turn it as the player's controller would,
// menu, pause and resume are the console's events. Saved progress stays in prefs.txt in the working folder.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
	public const float walk = 2, turn = 90;

	public static void Main(string[] args)
	{
		PlayerPrefs.Load("prefs.txt");
		UnityEngine.Random.seed = 1;
		Levels.Register();
		Application.LoadLevel(0);
		Play(Seconds(args[0]), args.Skip(1).ToArray());
		foreach (GameObject o in Engine.objects)
		{
			Transform t = o.transform;
			Console.WriteLine("{0} at {1} rotation {2}: {3}", o.name, t.position, t.rotation, string.Join(", ", o.GetComponents(typeof(Component)).Skip(1)));
		}
		PlayerPrefs.Save();
	}

	// Runs frames until the game time reaches until.
	public static void Play(float until, params string[] holds)
	{
		while (Time.time < until - 0.0001f)
		{
			Engine.keys.Clear();
			foreach (string hold in holds)
			{
				string[] parts = hold.Split('@', '-');
				float from = Seconds(parts[1]);
				float to = parts.Length > 2 ? Seconds(parts[2]) : from + Engine.step;
				if (Time.time > from - 0.0001f && Time.time < to - 0.0001f) Press(parts[0]);
			}
			Engine.Frame();
		}
	}

	static float Seconds(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static void Press(string key)
	{
		GameObject player = GameObject.Find("Main Camera");
		if (key == "w") player.transform.Translate(Vector3.forward * (walk * Engine.step));
		else if (key == "a") player.transform.Rotate(new Vector3(0, -turn * Engine.step, 0));
		else if (key == "d") player.transform.Rotate(new Vector3(0, turn * Engine.step, 0));
		else if (key == "menu") OuyaSDK.onMenuButtonUp();
		else if (key == "pause") OuyaSDK.onPause();
		else if (key == "resume") OuyaSDK.onResume();
		else Engine.keys.Add(key);
	}
}
