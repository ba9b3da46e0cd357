// A stand-in for Unity's engine, not the real one: time, input, physics queries, the application,
// the screen and stored settings, as the scripts in src/ use them. The host feeds them through Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Application {
		public static void LoadLevel(string name) {
			Engine.pendingScene = name;
		}

		public static void Quit() {
			// In Unity, Quit closes the player. In this stub it only sets a flag for the host.
			Engine.quitting = true;
		}
	}

	public static class Screen {
		public static bool fullScreen;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { None, Space }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;

		public Touch(Vector2 position, TouchPhase phase) {
			this.position = position;
			this.phase = phase;
		}
	}

	public static class Input {
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode key;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetKey(KeyCode code) {
			return code != KeyCode.None && code == key;
		}
	}

	public static class Physics {
		// The nearest collider of the running scene that the ray passes through.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider collider in Engine.Colliders()) {
				// Unity's Raycast does not detect colliders that the ray starts inside. Here
				// Distance starts at 0, so such a box is hit at distance 0.
				float distance = collider.Distance(ray);
				if (distance >= 0 && distance < nearest) {
					nearest = distance;
					hit.transform = collider.transform;
				}
			}
			return hit.transform != null;
		}

		public static void IgnoreCollision(Collider a, Collider b, bool ignore) {
			if (ignore)
				Engine.ignored.Add(Engine.Pair(a, b));
			else
				Engine.ignored.Remove(Engine.Pair(a, b));
		}
	}

	// Kept in memory; Save writes them to the file that the host named with Load.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		public static void Load(string file) {
			path = file;
			values.Clear();
			if (!File.Exists(file))
				return;
			foreach (string line in File.ReadAllLines(file)) {
				string[] parts = line.Split('\t');
				if (parts[0] == "int")
					values[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
				else
					values[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
			}
		}

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
				lines.Add((pair.Value is int ? "int\t" : "float\t") + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, lines);
		}

		public static int GetInt(string key, int defaultValue) {
			return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static float GetFloat(string key, float defaultValue) {
			return values.TryGetValue(key, out object value) && value is float number ? number : defaultValue;
		}

		public static void SetFloat(string key, float value) {
			values[key] = value;
		}
	}
}
