// Stand-in for the Unity engine (4.x API), a host program that can't be had here: only what the
// scripts and the example's host part use. It renders nothing; GUI keeps what OnGUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour {
		public bool enabled = true;
		internal bool started;

		public static void print (object message) {
			Console.WriteLine (message);
		}

		/// <summary>
		/// This returns nothing in the stub, unlike Unity, where StartCoroutine returns a Coroutine
		/// handle.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (routine);
		}

		internal void Call (string methodName) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
				method.Invoke (this, null);
		}
	}

	public class GameObject {
		public string name;
		public string tag;
		public AudioSource audio;
		internal List<MonoBehaviour> scripts = new List<MonoBehaviour> ();

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
		}

		/// <summary>
		/// The stub does not call Awake, unlike Unity, which calls it on the new component at once.
		/// </summary>
		public T AddComponent<T> () where T : MonoBehaviour, new () {
			T script = new T ();
			scripts.Add (script);
			return script;
		}

		public void SendMessage (string methodName) {
			foreach (MonoBehaviour script in scripts.ToList ())
				script.Call (methodName);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (o => o.tag == tag);
		}
	}

	/// <summary>
	/// The host's frame step: it clears the scene, calling OnDestroy on started scripts, and runs
	/// Start, Update, due coroutines and OnGUI.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<KeyValuePair<IEnumerator, float>> waits = new List<KeyValuePair<IEnumerator, float>> ();

		public static void Clear (string level) {
			foreach (MonoBehaviour script in objects.SelectMany (o => o.scripts).Where (s => s.started))
				script.Call ("OnDestroy");
			objects.Clear ();
			waits.Clear ();
			GUI.drawn.Clear ();
			Time.time = 0;
			Screen.width = 1280;
			Screen.height = 800;
			Application.loadedLevelName = level;
			Application.quit = false;
		}

		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				waits.Add (new KeyValuePair<IEnumerator, float> (routine, Time.time + (wait == null ? 0 : wait.seconds)));
			}
		}

		public static void Frame (float deltaTime, KeyCode key, Vector2? click) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.key = key;
			Input.click = click;
			List<MonoBehaviour> scripts = objects.SelectMany (o => o.scripts).ToList ();
			foreach (MonoBehaviour script in scripts.Where (s => s.enabled && !s.started)) {
				script.started = true;
				script.Call ("Start");
			}
			foreach (MonoBehaviour script in scripts.Where (s => s.enabled))
				script.Call ("Update");
			foreach (KeyValuePair<IEnumerator, float> wait in waits.Where (w => w.Value <= Time.time).ToList ()) {
				waits.Remove (wait);
				Resume (wait.Key);
			}
			GUI.drawn.Clear ();
			foreach (MonoBehaviour script in scripts.Where (s => s.enabled)) {
				GUI.matrix = Matrix4x4.identity;
				// OnGUI runs once a frame here, unlike Unity, which calls it several times a
				// frame, once for each GUI event such as layout and repaint.
				script.Call ("OnGUI");
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AudioSource {
		public bool isPlaying;

		/// <summary>
		/// This only sets the flag, and the stub plays no sound, unlike Unity, which starts the
		/// clip.
		/// </summary>
		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	/// <summary>
	/// Kept as key=value lines in a plain text file, read and written on every call.
	/// </summary>
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Read () {
			return File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();
		}

		static void Set (string key, IConvertible value) {
			Dictionary<string, string> prefs = Read ();
			prefs [key] = value.ToString (CultureInfo.InvariantCulture);
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static int GetInt (string key, int defaultValue) {
			string value;
			return Read ().TryGetValue (key, out value) ? int.Parse (value) : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Set (key, value);
		}

		public static void SetFloat (string key, float value) {
			Set (key, value);
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		internal static KeyCode key;
		internal static Vector2? click;

		public static bool GetKeyUp (KeyCode key) {
			return key == Input.key;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Application {
		public static string loadedLevelName;
		public static bool quit;

		/// <summary>
		/// This only records the name and builds no scene, unlike Unity, which loads the level; the
		/// host stops running frames once this name differs from its scene.
		/// </summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
		}

		/// <summary>
		/// This only sets a flag that the host reads, unlike Unity, where Quit closes the player.
		/// </summary>
		public static void Quit () {
			quit = true;
		}
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static List<string> drawn = new List<string> ();
		static Stack<Rect> groups = new Stack<Rect> ();

		/// <summary>
		/// The group only offsets later drawing; unlike Unity, this stub does not clip drawing to
		/// the group.
		/// </summary>
		public static void BeginGroup (Rect position) {
			groups.Push (position);
		}

		public static void EndGroup () {
			groups.Pop ();
		}

		static Rect Draw (string name, Rect position) {
			foreach (Rect group in groups) {
				position.x += group.x;
				position.y += group.y;
			}
			Rect r = new Rect (position.x * matrix.m00 + matrix.m03, position.y * matrix.m11 + matrix.m13, position.width * matrix.m00, position.height * matrix.m11);
			drawn.Add (string.Format (CultureInfo.InvariantCulture, "{0} at {1},{2} {3}x{4}", name, r.x, r.y, r.width, r.height));
			return r;
		}

		public static void DrawTexture (Rect position, Texture image) {
			Draw (image.name, position);
		}

		/// <summary>
		/// True when the frame's click falls in the button; the first such button takes the click.
		/// </summary>
		public static bool Button (Rect position, string text, GUIStyle style) {
			Rect r = Draw (text == "" ? style.name : text, position);
			if (Input.click == null || !r.Contains (Input.click.Value))
				return false;
			Input.click = null;
			return true;
		}
	}

	public class GUISkin {
		public GUIStyle[] customStyles;

		public GUIStyle GetStyle (string styleName) {
			return Array.Find (customStyles, s => s.name == styleName);
		}
	}

	public class GUIStyle {
		public string name;
	}

	public class Texture {
		public string name;
		public int width;
		public int height;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public static readonly Vector3 zero;
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public static readonly Quaternion identity;
	}

	/// <summary>
	/// Scale and translation only: the scripts pass Quaternion.identity, so rotation is not applied.
	/// </summary>
	public struct Matrix4x4 {
		public static readonly Matrix4x4 identity = new Matrix4x4 { m00 = 1, m11 = 1 };
		public float m00, m11, m03, m13;

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			return new Matrix4x4 { m00 = s.x, m11 = s.y, m03 = pos.x, m13 = pos.y };
		}
	}
}
