// A stand-in for Unity's engine, not the real one: the built-in components and assets that the
// scripts in src/ use. Nothing is drawn or heard; materials and clips are only names.
namespace UnityEngine {
	public class Material : Object {
		public Material(string name) {
			this.name = name;
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class Renderer : Component {
		public Material sharedMaterial;
		// Unity's getter hands out the renderer's own copy, named "... (Instance)"; nothing is drawn
		// here, so both name the one material.
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public bool enabled = true;
		internal bool wasVisible;
	}

	public class TextMesh : Component {
		public string text = string.Empty;
	}

	public class Animator : Behaviour {
		public string state;

		public void Play(string stateName) {
			state = stateName;
		}
	}

	// A box of the given size around its object.
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider other) {
			Vector3 a = transform.position, b = other.transform.position;
			return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
				&& System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
				&& System.Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
		}

		// The distance along the ray to where it enters the box, or -1 where it misses.
		internal float Distance(Ray ray) {
			float near = 0, far = float.MaxValue;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] centre = { transform.position.x, transform.position.y, transform.position.z };
			float[] half = { size.x / 2, size.y / 2, size.z / 2 };
			for (int i = 0; i < 3; i++) {
				float low = centre[i] - half[i], high = centre[i] + half[i];
				if (direction[i] == 0) {
					if (origin[i] < low || origin[i] > high)
						return -1;
					continue;
				}
				float t1 = (low - origin[i]) / direction[i], t2 = (high - origin[i]) / direction[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	// Sees along +z; its view is orthographicSize high on each side of it and aspect times that wide.
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.camera != null)
						return go.camera;
				return null;
			}
		}

		public float aspect { get { return (float)Engine.screenWidth / Engine.screenHeight; } }

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
		}

		public bool Sees(Vector3 point) {
			Vector3 eye = transform.position;
			return point.z > eye.z && System.Math.Abs(point.y - eye.y) <= orthographicSize
				&& System.Math.Abs(point.x - eye.x) <= orthographicSize * aspect;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		// The host sees each sound played, by its clip's name, in Engine.played.
		public void Play() {
			isPlaying = true;
			Engine.played.Add(clip == null ? "(no clip)" : clip.name);
		}

		public void Stop() {
			isPlaying = false;
		}
	}
}
