// A stand-in for Unity's engine, not the real one: the player loop that a host drives a frame at a
// time. It loads the scenes that the host registered, sends the scripts their messages, runs their
// coroutines, checks triggers and visibility, and carries out destroys, scene loads and quitting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Runs Unity's player loop one frame at a time for a host. Scene builders registered with
	/// AddScene fill the shared object list, and Awake is sent as objects are woken. Each Frame
	/// then sends Start, FixedUpdate, Update, coroutine steps and LateUpdate in turn, before it
	/// checks visibility, carries out due destroys and loads any pending scene.
	/// </summary>
	public static class Engine {
		public static float frameTime = 0.02f;
		public static int screenWidth = 1280;
		public static int screenHeight = 720;
		// The clip names of the sounds played; the host reads and clears it.
		public static readonly List<string> played = new List<string>();
		public static string scene { get; private set; }
		public static bool quit { get; private set; }
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		internal static bool building;
		internal static string pendingScene;
		internal static bool quitting;
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// The builder creates the scene's objects; objects it passes to Prefab stay out of the scene.
		public static void AddScene(string name, Action build) {
			scenes[name] = build;
		}

		public static GameObject Prefab(GameObject root) {
			foreach (Transform child in root.transform.children)
				Prefab(child.gameObject);
			objects.Remove(root);
			return root;
		}

		// Starts afresh: nothing loaded, played or quitting, and time at scale 1.
		public static void Reset() {
			Unload();
			played.Clear();
			scene = pendingScene = null;
			quit = quitting = false;
			Time.timeScale = 1;
			Time.time = Time.realtimeSinceStartup = 0;
		}

		public static void LoadLevel(string name) {
			pendingScene = name;
			LoadPending();
		}

		// Plays one frame with the given key down and touches on the screen.
		public static void Frame(KeyCode key = KeyCode.None, params Touch[] touches) {
			Input.key = key;
			Input.touches = touches;
			Time.deltaTime = Time.timeScale > 0 ? frameTime * Time.timeScale : 0;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += frameTime;
			foreach (MonoBehaviour script in Scripts(false)) {
				script.started = true;
				Send(script, "Start");
			}
			if (Time.timeScale > 0) {
				// FixedUpdate runs exactly once per frame here, while Unity runs it as many times
				// as its fixed timestep fits into the frame.
				Broadcast("FixedUpdate");
				Triggers();
			}
			Broadcast("Update");
			foreach (Coroutine coroutine in coroutines.ToArray()) {
				if (coroutine.owner == null)
					coroutine.done = true;
				else
					Step(coroutine);
			}
			coroutines.RemoveAll(coroutine => coroutine.done);
			Broadcast("LateUpdate");
			Visibility();
			foreach ((Object target, float at) entry in doomed.ToArray()) {
				if (entry.at <= Time.time) {
					doomed.Remove(entry);
					Remove(entry.target);
				}
			}
			if (pendingScene != null)
				LoadPending();
			quit = quitting;
			Input.touches = new Touch[0];
			Input.key = KeyCode.None;
		}

		static void LoadPending() {
			string name = pendingScene;
			pendingScene = null;
			if (!scenes.TryGetValue(name, out Action build)) {
				Console.Error.WriteLine("Scene '" + name + "' is not registered, so it is not loaded.");
				return;
			}
			Unload();
			scene = name;
			building = true;
			build();
			building = false;
			foreach (GameObject go in objects.ToArray())
				foreach (Component component in go.components.ToArray())
					Wake(component);
		}

		// Destroys the scene's objects and forgets what ran or touched among them.
		static void Unload() {
			foreach (GameObject go in objects.ToArray())
				Remove(go);
			coroutines.Clear();
			doomed.Clear();
			touching.Clear();
			ignored.Clear();
		}

		internal static void Register(GameObject go) {
			objects.Add(go);
		}

		internal static void Wake(Component component) {
			if (component is MonoBehaviour script && !script.awoken) {
				script.awoken = true;
				Send(script, "Awake");
			} else if (component is AudioSource audio && audio.playOnAwake && audio.clip != null) {
				audio.Play();
			}
		}

		// Copies the object with its children and components; references within the copy point into it.
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, copies);
			foreach (KeyValuePair<Object, Object> pair in copies)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, copies);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object made in copies.Values)
				if (made is Component component)
					Wake(component);
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copies[source] = copy;
			copy.transform.parent = parent;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component component in source.components) {
				if (component is Transform)
					continue;
				Component made = (Component)Activator.CreateInstance(component.GetType());
				made.gameObject = copy;
				copy.components.Add(made);
				copies[component] = made;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		// Public fields of scripts are copied, as Unity copies what it serializes; built-in components
		// are copied whole.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies) {
			for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType) {
				BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				foreach (FieldInfo field in type.GetFields(flags)) {
					// Unity also copies private fields marked SerializeField; this stub copies
					// only the public fields of scripts.
					if (field.IsDefined(typeof(NonSerializedAttribute)) || !(field.IsPublic || type.Assembly == typeof(Engine).Assembly))
						continue;
					object value = field.GetValue(from);
					if (value is Object reference && copies.TryGetValue(reference, out Object copy))
						value = copy;
					field.SetValue(to, value);
				}
			}
		}

		internal static void Destroy(Object target, float delay) {
			doomed.Add((target, Time.time + delay));
		}

		/// <summary>
		/// No OnDestroy is sent here, unlike Unity, which sends it to the scripts of what it
		/// destroys.
		/// </summary>
		static void Remove(Object target) {
			if (target is GameObject go) {
				foreach (Transform child in go.transform.children.ToArray())
					Remove(child.gameObject);
				go.transform.parent = null;
				objects.Remove(go);
				foreach (Component component in go.components)
					component.destroyed = true;
			} else if (target is Component component) {
				component.gameObject.components.Remove(component);
			}
			target.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine coroutine = new Coroutine { routine = routine, owner = owner };
			Step(coroutine);
			if (!coroutine.done)
				coroutines.Add(coroutine);
			return coroutine;
		}

		// Runs the coroutine to its next yield, unless it waits for another that is still running.
		static void Step(Coroutine coroutine) {
			if (coroutine.waitingFor != null && !coroutine.waitingFor.done)
				return;
			try {
				coroutine.done = !coroutine.routine.MoveNext();
				// Only a yielded Coroutine makes a coroutine wait; any other yielded value,
				// WaitForSeconds included, resumes it next frame, where Unity would wait out the
				// time.
				coroutine.waitingFor = coroutine.done ? null : coroutine.routine.Current as Coroutine;
			} catch (Exception e) {
				coroutine.done = true;
				Console.Error.WriteLine(e);
			}
		}

		static List<MonoBehaviour> Scripts(bool started) {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				foreach (Component component in go.components)
					if (component is MonoBehaviour script && script.awoken && script.started == started)
						scripts.Add(script);
			return scripts;
		}

		static void Broadcast(string message) {
			foreach (MonoBehaviour script in Scripts(true))
				Send(script, message);
		}

		static void Message(GameObject go, string message, params object[] arguments) {
			foreach (Component component in go.components.ToArray())
				if (component is MonoBehaviour script && script.awoken)
					Send(script, message, arguments);
		}

		// As in Unity, a script's exception is reported and the frame goes on.
		static void Send(MonoBehaviour script, string message, params object[] arguments) {
			(Type, string) key = (script.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
				messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke(script, arguments);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static List<Collider> Colliders() {
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in objects)
				foreach (Component component in go.components)
					if (component is Collider collider)
						colliders.Add(collider);
			return colliders;
		}

		internal static (int, int) Pair(Collider a, Collider b) {
			return a.id < b.id ? (a.id, b.id) : (b.id, a.id);
		}

		// OnTriggerEnter goes to both objects when two colliders begin to overlap.
		static void Triggers() {
			List<Collider> colliders = Colliders();
			HashSet<(int, int)> now = new HashSet<(int, int)>();
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					(int, int) pair = Pair(colliders[i], colliders[j]);
					if (ignored.Contains(pair) || !colliders[i].Overlaps(colliders[j]))
						continue;
					now.Add(pair);
					if (!touching.Contains(pair))
						entered.Add((colliders[i], colliders[j]));
				}
			}
			touching = now;
			foreach ((Collider a, Collider b) in entered) {
				Message(a.gameObject, "OnTriggerEnter", b);
				Message(b.gameObject, "OnTriggerEnter", a);
			}
		}

		// An object whose renderer leaves every camera's view gets OnBecameInvisible once.
		static void Visibility() {
			List<Camera> cameras = new List<Camera>();
			foreach (GameObject go in objects)
				if (go.camera != null && go.camera.enabled)
					cameras.Add(go.camera);
			foreach (GameObject go in objects.ToArray()) {
				Renderer renderer = go.renderer;
				if (renderer == null)
					continue;
				// Only the object's position is tested against each camera's view, not the
				// renderer's bounds as in Unity.
				bool visible = renderer.enabled && cameras.Exists(camera => camera.Sees(go.transform.position));
				if (renderer.wasVisible && !visible)
					Message(go, "OnBecameInvisible");
				renderer.wasVisible = visible;
			}
		}
	}
}
