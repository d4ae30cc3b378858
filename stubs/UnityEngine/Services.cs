// Stand-in for the Unity engine's services and state-only parts (Unity is not on these
// machines): simulated time, PlayerPrefs in a text file, scene loading, input pressed by the host,
// and components that only hold state. Physics, drawing, sound and animation do nothing.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		internal static double now, real;
		// Every frame is 1/60 s of real time; nothing reads the clock.
		public static float deltaTime { get { return timeScale / 60f; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float realtimeSinceStartup { get { return (float)real; } }
	}

	public static class PlayerPrefs
	{
		static string path = "PlayerPrefs.txt";
		static Dictionary<string, object> values;
		static bool dirty;

		// The file the values are kept in; setting it reads that file on the next call.
		public static string file {
			get { return path; }
			set { path = value; values = null; }
		}

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object> ();
					if (File.Exists (path))
						foreach (string line in File.ReadAllLines (path)) {
							string[] parts = line.Split ('\t');
							values [parts [0]] = parts [1] == "int" ? (object)int.Parse (parts [2]) : parts [2];
						}
				}
				return values;
			}
		}

		public static int GetInt (string key) { return GetInt (key, 0); }

		public static int GetInt (string key, int defaultValue)
		{
			return Values.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		}

		public static string GetString (string key)
		{
			return Values.TryGetValue (key, out object v) && v is string s ? s : "";
		}

		public static void SetInt (string key, int value) { Values [key] = value; dirty = true; }

		public static void SetString (string key, string value) { Values [key] = value; dirty = true; }

		public static bool HasKey (string key) { return Values.ContainsKey (key); }

		public static void DeleteAll () { Values.Clear (); dirty = true; }

		public static void Save ()
		{
			if (!dirty)
				return;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> kv in Values)
				lines.Add (kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value);
			File.WriteAllLines (path, lines);
			dirty = false;
		}
	}

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return System.Array.IndexOf (Engine.scenes, loadedLevelName); } }
		/// <summary>
		/// Always LinuxPlayer here, whatever the machine, while Unity reports the platform it runs
		/// on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// The load happens when the next frame begins; the caller goes on in the old scene.
		public static void LoadLevel (string name) { SceneManagement.SceneManager.LoadScene (name); }

		public static void LoadLevel (int index) { SceneManagement.SceneManager.LoadScene (index); }

		public static void Quit ()
		{
			PlayerPrefs.Save ();
			Engine.quit = true;
		}
	}

	public enum KeyCode { Escape, Space }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		/// <summary>
		/// Never set by Engine.Touch, so every touch has fingerId 0; Unity gives each finger its
		/// own id.
		/// </summary>
		public int fingerId;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly HashSet<string> keys = new HashSet<string> ();
		internal static readonly List<Touch> touchList = new List<Touch> ();

		public static bool GetKeyDown (string name) { return keys.Contains (name); }

		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key.ToString ().ToLowerInvariant ()); }

		public static Touch[] touches { get { return touchList.ToArray (); } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here; Unity reports the actual screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Debug
	{
		public static void Log (object message) { System.Console.WriteLine (message); }

		public static void LogError (object message) { System.Console.WriteLine (message); }
	}

	public class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	public class HeaderAttribute : System.Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class HideInInspector : System.Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Sprite : Object { }

	public class Rigidbody : Component
	{
		public bool isKinematic, freezeRotation;
		public float mass = 1;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
	}

	public class Camera : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Any name is accepted and built, even one not in Engine.scenes; Unity rejects a scene
		/// missing from the build settings with an error.
		/// </summary>
		public static void LoadScene (string sceneName) { Engine.pending = sceneName; }

		public static void LoadScene (int sceneBuildIndex) { LoadScene (Engine.scenes [sceneBuildIndex]); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Image image { get { return GetComponent<Image> (); } }
	}
}
