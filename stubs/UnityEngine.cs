// A plain stand-in for the Unity engine, which is not rebuilt here: only what src/ and the start call.
// Text goes to standard output in place of a screen. Plain physics: bodies move by their velocity and
// touch colliders within one unit; Translate ignores rotation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI {
	public class Text {
		string shown;
		public string text {
			get { return shown; }
			set { if (shown != value) Console.WriteLine (shown = value); }
		}
	}
}

namespace UnityEngine {
	public class GUIText : UI.Text { }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public class GameObject {
		public static List<GameObject> all = new List<GameObject> ();
		List<Component> components = new List<Component> ();
		public string tag;
		public bool activeSelf = true;
		public Transform transform;

		/// <summary>
		/// Here the string sets the tag; Unity's GameObject(string) sets the name instead.
		/// </summary>
		public GameObject (string tag)
		{
			this.tag = tag;
			all.Add (this);
			transform = AddComponent<Transform> ();
		}
		public void SetActive (bool value) { activeSelf = value; }
		public bool CompareTag (string t) => tag == t;
		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public static GameObject[] FindGameObjectsWithTag (string t) => all.Where (g => g.activeSelf && g.tag == t).ToArray ();

		internal void Send (string message, params object[] args)
		{
			foreach (var c in components.ToArray ())
				if (activeSelf)
					c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (c, args);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;
		public Vector3 localPosition => position;
		/// <summary>
		/// Angles simply add here, whereas Unity's Rotate composes a quaternion rotation in local
		/// space, so its eulerAngles need not add up.
		/// </summary>
		public void Rotate (Vector3 angles) { eulerAngles += angles; }
		public void Translate (float x, float y, float z) { position += new Vector3 (x, y, z); }
	}

	public class Collider : Component { }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public void AddForce (Vector3 force) { velocity += force * Time.deltaTime; }
	}

	public class MonoBehaviour : Component {
		public static void print (object message) { Console.WriteLine (message); }
	}

	public class AudioClip { public string name; }

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip, float volumeScale = 1) { Console.WriteLine ("Sound: " + clip.name); }
	}

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public static class Random {
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
		public static float Range (float min, float max) => min + (float) random.NextDouble () * (max - min);
	}

	public enum KeyCode { Space = ' ', Q = 'q' }

	public static class Input {
		public static string keys = "";
		/// <summary>
		/// Here this is true on every frame the key is held, but in Unity it is true only on the
		/// frame the key goes down.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) => keys.Contains ((char) key);
		public static float GetAxis (string axis) => axis == "Horizontal" ? Held ('d') - Held ('a') : Held ('w') - Held ('s');
		static float Held (char key) => keys.Contains (key) ? 1 : 0;
	}

	public static class Application {
		public static Action[] levels;
		public static int loadedLevel;
		public static bool quit;
		static int next = -1;

		public static void LoadLevel (int level) { next = level; }
		public static void Quit () { quit = true; }

		public static void Frame (string held)
		{
			if (next >= 0) {
				GameObject.all.Clear ();
				levels[loadedLevel = next] ();
				next = -1;
				Send ("Start");
			}
			Input.keys = held;
			Time.deltaTime = 0.02f * Time.timeScale;
			if (Time.timeScale > 0) {
				Send ("FixedUpdate");
				foreach (var body in GameObject.all.Select (g => g.GetComponent<Rigidbody> ()).Where (b => b?.gameObject.activeSelf == true).ToArray ()) {
					body.transform.position += body.velocity * Time.deltaTime;
					foreach (var other in GameObject.all.ToArray ()) {
						var d = other.transform.position - body.transform.position;
						var collider = other.GetComponent<Collider> ();
						// This message is sent on every frame the two stay within reach, while
						// Unity sends OnTriggerEnter once, when the overlap starts.
						if (other.activeSelf && collider != null && d.x * d.x + d.y * d.y + d.z * d.z <= 1)
							body.gameObject.Send ("OnTriggerEnter", collider);
					}
				}
			}
			Send ("Update");
			Send ("LateUpdate");
		}

		static void Send (string message)
		{
			foreach (var g in GameObject.all.ToArray ())
				g.Send (message);
		}
	}
}
