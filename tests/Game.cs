using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes through the host class, as a player would, and keeps what the
// player would see or hear (Lines) and the log.
public static class Game
{
	public static List<string> Lines = new List<string>();
	public static StringWriter Log;
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");

	public static void Start(string scene = "MainMenu")
	{
		File.Delete(prefs);
		Restart(scene);
	}

	// Starts the program again, keeping what it saved.
	public static void Restart(string scene = "MainMenu")
	{
		Host.Reset();
		Lines.Clear();
		Host.Output = Lines.Add;
		Host.Log = Log = new StringWriter();
		Host.UsePrefs(prefs);
		Scenes.Register();
		Assert.True(Host.Load(scene));
	}

	// From the main menu's Play, with sound and music on, to the battle's first frame.
	public static void Play()
	{
		Start();
		Do("click Play", "wait 0.2");
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	// What an enemy's attack or a pickup sends to the GamePlayController.
	public static void Send(string message, float value)
	{
		GameObject.FindGameObjectWithTag("GamePlayController").SendMessage(message, value, SendMessageOptions.RequireReceiver);
	}

	// Drags the view onto an enemy's zone (Head, Body, Legs) or centre, then shoots once.
	public static void ShootAt(GameObject enemy, string zone = null)
	{
		Transform view = Find("Player").transform, target = enemy.transform;
		foreach (ApplyDamageToRoot z in enemy.transform.GetComponentsInChildren<ApplyDamageToRoot>()) if (z.name == zone) target = z.transform;
		Vector3 d = target.position - view.position, now = view.rotation.eulerAngles;
		double yaw = Math.Atan2(d.x, d.z) * 180 / Math.PI, pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI;
		Host.Drag((float)Turn(yaw - now.y), -(float)Turn(pitch - now.x));
		Do("click Shoot");
	}

	// Rockets the wave's enemies still standing until the next wave comes or the level is up.
	public static void KillWave()
	{
		while (Find("RocketLauncher") == null) Do("click ChangeWeapon");
		int wave = WaveController.presentWave;
		for (int round = 0; round < 20 && WaveController.presentWave == wave && Time.timeScale == 1; round++)
		{
			List<GameObject> alive = new List<GameObject>();
			foreach (GameObject o in Host.Objects)
				if (o.activeInHierarchy && o.tag != "Wave1Killed" && (o.GetComponent<EnemyDamage>() != null || o.GetComponent<EnemyControllerTank>() != null)) alive.Add(o);
			foreach (GameObject enemy in alive) ShootAt(enemy, "Body");
			Do("wait 0.5");
		}
	}

	public static GameObject Enemy(string parent, string name)
	{
		foreach (GameObject o in Host.Objects) if (o.name == name && o.transform.parent != null && o.transform.parent.name == parent) return o;
		return null;
	}

	static double Turn(double degrees) { return ((degrees % 360) + 540) % 360 - 180; }

	public static float Slider(string name) { return Find(name).GetComponent<UISlider>().sliderValue; }

	public static int Count(string line) { return Lines.FindAll(l => l == line).Count; }

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Assert.True(Commands.Do(command), command);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
}
