// Stand-in for the Unity engine: a plain, headless frame loop with only the members that the game's
// scripts and the example host call. No renderer, no physics solver, no audio device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
	}

	public static class Mathf {
		public static float Clamp01 (float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Input {
		// The device's tilt; the host sets it.
		public static Vector3 acceleration;
	}

	public class Object {
		public string name;

		internal virtual bool destroyed { get; set; }

		public static implicit operator bool (Object o) { return (object)o != null && !o.destroyed; }

		public override string ToString () { return name; }

		// Only prefabs are copied: their host function makes a fresh object each time.
		public static Object Instantiate (Object original) {
			// Only objects from Resources.Load can be copied here. Each copy is rebuilt by its
			// builder rather than cloned from the original's current state, unlike Unity.
			GameObject copy = ((GameObject)original).maker();
			copy.name = original.name;
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy (Object obj, float t = 0) {
			if(t > 0) {
				Engine.later.Add(new Engine.Due { time = Engine.time + t, obj = obj });
				return;
			}
			// Destruction takes effect at once and a component passed in is ignored, whereas Unity
			// destroys at the end of the frame and can remove single components.
			GameObject go = obj as GameObject;
			if(go == null || go.destroyed)
				return;
			go.destroyed = true;
			Engine.objects.Remove(go);
			foreach(GameObject child in Engine.objects.Where(o => o.transform.parent == go.transform).ToList())
				Destroy(child);
		}
	}

	public class GameObject : Object {
		public int layer;
		public Transform transform;
		public bool activeSelf = true;
		internal Func<GameObject> maker;
		List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		// A prefab: kept out of the scene, copied by Instantiate.
		internal GameObject (string name, Func<GameObject> maker) {
			this.name = name;
			this.maker = maker;
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			(c as MonoBehaviour)?.Call("Awake");
			return c;
		}

		public T GetComponent<T> () where T : class { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T> () where T : class { return components.OfType<T>().ToArray(); }

		public void SendMessage (string methodName, object value = null) {
			bool found = false;
			foreach(MonoBehaviour b in GetComponents<MonoBehaviour>())
				found |= b.Call(methodName, value);
			if(!found)
				throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
		}

		/// <summary>
		/// Only the object's own active flag counts, so a child of an inactive parent is still
		/// found, unlike in Unity.
		/// </summary>
		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		internal override bool destroyed { get { return gameObject.destroyed; } }
		public override string ToString () { return gameObject.name; }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		// A child's position is its parent's position plus its localPosition.
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			// Parent rotation and scale are ignored, unlike Unity's transforms.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Calls a method of this script by name, private too; false if it has none.
		internal bool Call (string method, object value = null) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m == null)
				return false;
			m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return true;
		}

		public void Invoke (string methodName, float time) {
			Engine.later.Add(new Engine.Due { time = Engine.time + time, obj = this, method = methodName });
		}
	}

	public class Collider2D : Behaviour {
	}

	public class Collision2D {
		public Collider2D collider;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;
		public float rotation;
	}

	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs {
			get {
				if(prefs == null)
					prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return prefs;
			}
		}

		public static int GetInt (string key, int defaultValue) {
			string value;
			return Prefs.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt (string key, int value) { SetString(key, value.ToString()); }

		public static void SetString (string key, string value) {
			Prefs[key] = value;
			// Every set rewrites the file at once, whereas Unity saves on quit or on
			// PlayerPrefs.Save.
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			Prefs.Clear();
			File.Delete(file);
		}
	}

	public static class Resources {
		public static Object Load (string path) {
			Func<GameObject> maker;
			return Engine.prefabs.TryGetValue(path, out maker) ? new GameObject(path, maker) : null;
		}
	}

	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel (string name) {
			foreach(GameObject o in Engine.objects.ToList())
				Object.Destroy(o);
			loadedLevelName = name;
			// The new scene is built within this call, whereas Unity loads it on the next frame.
			Engine.scenes[name]();
		}
	}

	/// <summary>
	/// The host's side of the engine: its scene and prefab tables, the scene's objects and the frame call.
	/// </summary>
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		public static List<GameObject> objects = new List<GameObject>();
		internal static float time;
		internal static List<Due> later = new List<Due>();

		internal class Due {
			public float time;
			public Object obj;
			public string method;
		}

		static IEnumerable<T> Live<T> () where T : class {
			return objects.ToList().Where(o => o.activeSelf).SelectMany(o => o.GetComponents<T>());
		}

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach(Due due in later.Where(d => d.time <= time).ToList()) {
				later.Remove(due);
				if(due.method == null)
					Object.Destroy(due.obj);
				else if(due.obj)
					((MonoBehaviour)due.obj).Call(due.method);
			}
			foreach(MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.enabled && !b.started).ToList()) {
				b.started = true;
				b.Call("Start");
			}
			foreach(MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.started).ToList())
				if(b && b.enabled && b.gameObject.activeSelf)
					b.Call("Update");
			foreach(Rigidbody2D body in Live<Rigidbody2D>()) {
				// Bodies just move by their velocity, with no gravity or collisions as Unity's
				// physics would add.
				body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * deltaTime;
				body.rotation += body.angularVelocity * deltaTime;
			}
			Holoville.HOTween.HOTween.Update(deltaTime);
			iTween.Update(deltaTime);
		}
	}
}
