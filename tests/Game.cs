using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes afresh, with empty prefs, and drives them as a player would.
/// </summary>
static class Game {
	public static string prefs;

	public static void Load (string scene, int width = 1280, int height = 720) {
		Engine.Reset();
		Engine.screenWidth = width;
		Engine.screenHeight = height;
		if (prefs != null) {
			File.Delete(prefs);
		}
		prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		PlayerPrefs.Load(prefs);
		UnityEngine.Random.InitState(1);
		Scenes.Register();
		Engine.LoadLevel(scene);
		Engine.Frame();
	}

	// A level with the help panel gone and the launcher stopped, so only the test's items fall.
	public static void Play () {
		Load("Level");
		Run("key space");
		Get<Weapon>("Firering Weapon").activeStatus = false;
	}

	// Runs the example's commands and gives the sounds they played.
	public static List<string> Run (params string[] commands) {
		List<string> sounds = new List<string>();
		foreach (string command in commands) {
			StringWriter output = new StringWriter();
			Program.Run(command, output);
			foreach (string line in output.ToString().Split('\n')) {
				if (line.StartsWith("sounds: ")) {
					foreach (string sound in line.Substring(8).Trim().Split(", ")) {
						sounds.Add(sound.Split(" x")[0]);
					}
				}
			}
		}
		return sounds;
	}

	public static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame();
		}
	}

	public static T Get<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	// Whether the pause, left, right and destroy controls are on.
	public static bool[] Controls () {
		return new[] { Get<PauseGame>("Pause").activeStatus, Get<PlayerMoveController>("Left").activeStatus,
			Get<PlayerMoveController>("Right").activeStatus, Get<BadApplesDestroyer>("Destroy").activeStatus };
	}

	// Where SetPrefs put the left and right controls, the walls and the launcher's range.
	public static void AssertLayout (float leftControls, float rightControls, float leftWall, float rightWall, float min, float max) {
		Weapon weapon = Get<Weapon>("Firering Weapon");
		float[] expected = { leftControls, leftControls, rightControls, rightControls, leftWall, rightWall, min, max };
		string[] names = { "Pause", "Left", "Right", "Destroy", "Left Wall", "Right Wall" };
		for (int i = 0; i < expected.Length; i++) {
			Assert.Equal(expected[i], i < names.Length ? GameObject.Find(names[i]).transform.position.x : i == 6 ? weapon.minPosition : weapon.maxPosition, 3);
		}
	}

	public static string Material (string name) {
		return GameObject.Find(name).renderer.material.name;
	}

	// Whether one of PlayAudio's sources, such as "audioMagnet", is playing.
	public static bool Playing (string source) {
		FieldInfo field = typeof(PlayAudio).GetField(source, BindingFlags.Instance | BindingFlags.NonPublic);
		return ((AudioSource)field.GetValue(Get<PlayAudio>("Audio"))).isPlaying;
	}

	// Sends a dead pooled item of the kind falling from (x, y), as the launcher does.
	public static Bullet Drop (string kind, float x, float y) {
		foreach (GameObject item in GameObject.FindGameObjectsWithTag(kind)) {
			Bullet bullet = item.GetComponent<Bullet>();
			if (bullet.dead) {
				item.transform.position = new Vector3(x, y, 0);
				bullet.dead = false;
				bullet.speed = 3.5f;
				bullet.startMoving();
				return bullet;
			}
		}
		return null;
	}
}
