// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: the plain objects, components and
// static settings in which the scripts run as they do in Unity. The host (example/, tests/) builds the
// objects, sets Time, Input and Screen, and runs Start, Update, FixedUpdate and OnGUI through SendMessage;
// Application.LoadLevel sends OnDestroy to the scene's objects and clears the scene.
// Nothing is rendered or heard: drawing and sound are printed to the console.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static implicit operator bool (Object o) {
			return (object)o != null;
		}

		/// <summary>
		/// Makes a "(Clone)" of the object at the given place.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// The scene's active objects (GameObjects only in this stand-in); the host runs its frames over them.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.scene.Where (o => o.activeSelf).OfType<T> ().ToArray ();
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject> ();
		List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
			transform = AddComponent<Transform> ();
		}

		public static GameObject Find (string name) {
			return scene.Find (o => o.activeSelf && o.name == name);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.Find (c => c is T) as T;
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// Calls the named method, private or not, on each script of the object that has it.
		/// </summary>
		public void SendMessage (string methodName) {
			foreach (Component c in components.ToArray ()) {
				MethodInfo method = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				if (method != null)
					method.Invoke (c, null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource> (); }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

	}

	public class MonoBehaviour : Component {
		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation.eulerAngles = rotation.eulerAngles + new Vector3 (xAngle, yAngle, zAngle);
		}
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			Debug.Log (name + " plays");
		}

		public void Pause () {
			isPlaying = false;
			Debug.Log (name + " pauses");
		}

		public void PlayOneShot (AudioClip clip) {
			Debug.Log (name + " plays " + clip.name + " once");
		}
	}

	public class AudioClip : Object {}
	public class Texture2D : Object {}
	public class Font : Object {}

	public class Debug {
		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Set by the host before each frame.
	/// </summary>
	public class Time {
		public static float deltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public class Screen {
		public static int width = 480;
		public static int height = 800;
	}

	public class Input {
		/// <summary>
		/// In pixels, from the bottom-left corner of the screen.
		/// </summary>
		public static Vector3 mousePosition;
		/// <summary>
		/// The mouse button released in this frame, -1 for none.
		/// </summary>
		public static int releasedButton = -1;

		public static bool GetMouseButtonUp (int button) {
			return button == releasedButton;
		}
	}

	public class Random {
		static System.Random random = new System.Random ();

		/// <summary>
		/// An int from min up to, but not including, max.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public class Application {
		public static string persistentDataPath = Path.Combine (Path.GetTempPath (), "persistentData");
		public static string loadedLevelName { get; private set; }

		public static void OpenURL (string url) {
			Debug.Log ("Open " + url);
		}

		/// <summary>
		/// Destroys the scene's objects, as a level load does; the level's own objects are the host's to build.
		/// </summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			Debug.Log ("Load level " + name);
			foreach (GameObject o in GameObject.scene.ToArray ())
				o.SendMessage ("OnDestroy");
			GameObject.scene.Clear ();
		}
	}

	public class GUI {
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, 1, 1));

		public static void DrawTexture (Rect position, Texture2D image) {
			Debug.Log ("Draw " + image.name + " at " + OnScreen (position));
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Debug.Log ("Label \"" + text + "\" at " + OnScreen (position));
		}

		/// <summary>
		/// Where a rect of the GUI's layout lands on the screen, through matrix (rotation left out).
		/// </summary>
		static Rect OnScreen (Rect r) {
			return new Rect (matrix.m03 + r.x * matrix.m00, matrix.m13 + r.y * matrix.m11, r.width * matrix.m00, r.height * matrix.m11);
		}
	}

	public class GUIStyle {
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white = new Color (1, 1, 1, 1);
		public static Color black = new Color (0, 0, 0, 1);

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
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
		public float x, y, z;
		public static Vector3 zero = new Vector3 (0, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public struct Vector4 {
		public float x, y, z, w;

		public Vector4 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
			w = 0;
		}

		/// <summary>
		/// Drops w.
		/// </summary>
		public static implicit operator Vector3 (Vector4 v) {
			return new Vector3 (v.x, v.y, v.z);
		}
	}

	/// <summary>
	/// Kept as euler angles, in degrees.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity = new Quaternion ();
	}

	/// <summary>
	/// Scale (m00, m11) and translation (m03, m13), as the GUI uses it.
	/// </summary>
	public struct Matrix4x4 {
		public float m00, m11, m03, m13;

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			return new Matrix4x4 { m00 = s.x, m11 = s.y, m03 = pos.x, m13 = pos.y };
		}
	}
}
