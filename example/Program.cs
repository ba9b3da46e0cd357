/*
 * Runs the game without a window, driven by text commands. Main sets the screen size from the
 * optional WxH argument, loads the stored prefs, registers the scenes and plays one frame of the
 * menu. Each input line then goes to Run, which turns tap, hold, key and wait into frames passed
 * to Engine.Frame, and turns show into a listing of what the main camera sees. After every
 * command, Report prints the sounds played since the last report, any scene change and a quit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game at the menu and plays frames on the commands typed, one a line; the end of the
/// input ends it. The optional argument is the screen's size, such as 1024x768.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		// An argument without an x, such as 1280, leaves one part, so size[1] throws; a part that
		// is not a number makes int.Parse throw.
		string[] size = (args.Length > 0 ? args[0] : "1280x720").Split('x');
		Engine.screenWidth = int.Parse(size[0]);
		Engine.screenHeight = int.Parse(size[1]);
		PlayerPrefs.Load(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "apples", "prefs.txt"));
		Scenes.Register();
		Engine.LoadLevel("Menu");
		Engine.Frame();
		Report(null, Console.Out);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Run(line, Console.Out);
		}
	}

	public static void Run (string line, TextWriter output) {
		// Kept from before the command so Report can tell whether the command changed the scene.
		string scene = Engine.scene;
		string[] words = line.Trim().Split(' ');
		// Everything after the first word. For "hold Left 30" this is "Left 30", which is why hold
		// rebuilds the name without its last word.
		string rest = string.Join(" ", words, 1, words.Length - 1);
		int frames;
		if (words[0] == "tap" && rest != "") {
			Touch(rest, 0, output);
		} else if (words[0] == "hold" && words.Length > 2 && int.TryParse(words[words.Length - 1], out frames)) {
			Touch(string.Join(" ", words, 1, words.Length - 2), frames, output);
		} else if (words[0] == "key" && rest == "space") {
			Engine.Frame(KeyCode.Space);
		} else if (words[0] == "wait" && int.TryParse(rest, out frames)) {
			Play(frames, TouchPhase.Stationary, null);
		} else if (words[0] == "show") {
			Show(output);
		} else {
			output.WriteLine("commands: tap NAME, hold NAME FRAMES, key space, wait FRAMES, show");
		}
		Report(scene, output);
	}

	// The touch lands on the object's own screen point, so whatever lies in front of it takes it.
	static void Touch (string name, int frames, TextWriter output) {
		GameObject target = GameObject.Find(name);
		if (target == null) {
			output.WriteLine("no object named " + name);
			return;
		}
		Vector2 point = new Vector2(target.transform.position.x, target.transform.position.y);
		// One Began frame, then the given number of Stationary frames, then one Ended frame. A tap
		// takes 2 frames in all, and "hold Right 30" takes 32.
		Play(1, TouchPhase.Began, point);
		Play(frames, TouchPhase.Stationary, point);
		Play(1, TouchPhase.Ended, point);
	}

	static void Play (int frames, TouchPhase phase, Vector2? point) {
		// Stops early once the game has quit, so no frames are played after a quit.
		for (int i = 0; i < frames && !Engine.quit; i++) {
			if (point == null) {
				Engine.Frame();
			} else {
				Engine.Frame(KeyCode.None, new Touch(point.Value, phase));
			}
		}
	}

	static void Show (TextWriter output) {
		output.WriteLine("scene " + Engine.scene + ", timeScale " + Number(Time.timeScale));
		Camera camera = Camera.main;
		foreach (GameObject go in Engine.Objects) {
			bool drawn = go.renderer != null && go.renderer.enabled;
			TextMesh text = go.GetComponent<TextMesh>();
			// Lists only objects in the main camera's view that are drawn or carry text. With no
			// main camera, nothing is listed.
			if (camera == null || !camera.Sees(go.transform.position) || (!drawn && text == null)) {
				continue;
			}
			string line = "  " + go.name + " at " + Number(go.transform.position.x) + ", " + Number(go.transform.position.y);
			if (drawn) {
				line += ", material " + (go.renderer.material == null ? "none" : go.renderer.material.name);
			}
			if (text != null) {
				line += ", text \"" + text.text + "\"";
			}
			output.WriteLine(line);
		}
	}

	static string Number (float value) {
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	static void Report (string scene, TextWriter output) {
		if (Engine.played.Count > 0) {
			Dictionary<string, int> counts = new Dictionary<string, int>();
			foreach (string sound in Engine.played) {
				// GetValueOrDefault gives 0 for a sound not seen yet. Three plays of "bullet"
				// therefore print as "bullet x3".
				counts[sound] = counts.GetValueOrDefault(sound) + 1;
			}
			List<string> sounds = new List<string>();
			foreach (KeyValuePair<string, int> count in counts) {
				sounds.Add(count.Value > 1 ? count.Key + " x" + count.Value : count.Key);
			}
			output.WriteLine("sounds: " + string.Join(", ", sounds));
			// Emptied after printing, so each sound is reported once.
			Engine.played.Clear();
		}
		// Main passes null here, so its first report prints the starting scene.
		if (Engine.scene != scene) {
			output.WriteLine("scene " + Engine.scene);
		}
		if (Engine.quit) {
			output.WriteLine("quit");
		}
	}
}
