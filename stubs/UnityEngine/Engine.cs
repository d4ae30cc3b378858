// Stand-in for the Unity engine's player loop (Unity is not on these machines). The host that
// takes Unity's part (example/) sets how a scene is built, presses keys and touches, and runs
// frames of 1/60 s; the scripts' own code runs unchanged inside them.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public class Due
		{
			public Object target;
			public string method;
			public double at;
		}

		// The scenes in build order.
		public static readonly string[] scenes = {
			"MainMenu", "Splash", "Level 1", "Level 2", "Level 3", "Level 4", "Level 5", "Level 6", "Level 7",
			"Level 8", "Level 9", "Level 10", "Level 11", "Level 12", "Level 13", "Level 14", "Level 15",
			"Level 16", "Level 17", "Level 18", "Level 19", "Level 20"
		};

		// Builds the objects of the scene with the given name; set by the host.
		public static System.Action<string> build;
		// The objects of the loaded scene, inactive ones too.
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static string pending;
		internal static bool building;
		internal static readonly List<Due> invokes = new List<Due> (), destroys = new List<Due> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly Dictionary<(System.Type, string, int), MethodInfo> methods = new Dictionary<(System.Type, string, int), MethodInfo> ();

		public static void Press (string key) { Input.keys.Add (key.ToLowerInvariant ()); }

		public static void Touch (TouchPhase phase, float x, float y)
		{
			Input.touchList.Add (new Touch { phase = phase, position = new Vector2 (x, y) });
		}

		public static void Frame ()
		{
			if (pending != null)
				Load ();
			foreach (MonoBehaviour b in Live ())
				if (!b.started && Alive (b)) {
					b.started = true;
					Send (b, "Start", new object[0]);
				}
			Each ("Update");
			foreach (Due d in invokes.ToArray ())
				if (d.at <= Time.now && invokes.Remove (d) && d.target)
					Send (d.target, d.method, new object[0]);
			foreach (Coroutine c in coroutines.ToArray ())
				if (!c.owner || !c.routine.MoveNext ())
					coroutines.Remove (c);
			Each ("LateUpdate");
			foreach (Due d in destroys.ToArray ())
				if (d.at <= Time.now && destroys.Remove (d))
					Kill (d.target);
			Input.keys.Clear ();
			Input.touchList.Clear ();
			Time.now += Time.deltaTime;
			Time.real += 1 / 60.0;
		}

		// The old scene goes as a whole, then the new one is built and woken.
		static void Load ()
		{
			string scene = pending;
			pending = null;
			foreach (GameObject g in objects.ToArray ())
				Kill (g);
			invokes.Clear ();
			destroys.Clear ();
			coroutines.Clear ();
			Application.loadedLevelName = scene;
			building = true;
			build (scene);
			building = false;
			foreach (GameObject g in objects.ToArray ())
				if ((object)g.transform.parent == null && g.active)
					Wake (g);
		}

		static void Kill (Object o)
		{
			o.destroyed = true;
			if (o is Component c)
				c.gameObject.components.Remove (c);
			if (o is GameObject g) {
				objects.Remove (g);
				foreach (Transform t in g.transform.children.ToArray ())
					Kill (t.gameObject);
			}
		}

		static bool Alive (MonoBehaviour b) { return b.enabled && !b.dead && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Live ()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour> ();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour b && b.awoken && b.enabled)
							live.Add (b);
			return live;
		}

		static void Each (string message)
		{
			foreach (MonoBehaviour b in Live ())
				if (b.started && Alive (b))
					Send (b, message, new object[0]);
		}

		internal static void Wake (GameObject g)
		{
			foreach (Component c in g.components.ToArray ())
				WakeOne (c);
			foreach (Transform t in g.transform.children.ToArray ())
				if (t.gameObject.active)
					Wake (t.gameObject);
		}

		internal static void WakeOne (Component c)
		{
			if (building || !(c is MonoBehaviour b))
				return;
			if (!b.awoken) {
				b.awoken = true;
				Send (b, "Awake", new object[0]);
			}
			if (b.enabled)
				Send (b, "OnEnable", new object[0]);
		}

		internal static GameObject Clone (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject g = new GameObject (original.name + "(Clone)") { tag = original.tag, active = original.active };
			g.transform.position = position;
			g.transform.rotation = rotation;
			g.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
				if (!(c is Transform)) {
					Component copy = (Component)c.Copy ();
					copy.gameObject = g;
					if (copy is MonoBehaviour b)
						b.awoken = b.started = false;
					g.components.Add (copy);
				}
			if (g.active)
				Wake (g);
			return g;
		}

		// Sends a message to every enabled script on the object; false when none has the method.
		public static bool SendAll (GameObject g, string name, object[] args)
		{
			bool found = false;
			foreach (Component c in g.components.ToArray ())
				if (c is MonoBehaviour b && b.enabled)
					found |= Send (b, name, args);
			return found;
		}

		// Finds the method by name, private or public, taking no argument or the one given.
		static bool Send (Object target, string name, object[] args)
		{
			(System.Type, string, int) key = (target.GetType (), name, args.Length);
			if (!methods.TryGetValue (key, out MethodInfo m)) {
				for (System.Type t = target.GetType (); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo each in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (each.Name == name && each.GetParameters ().Length <= args.Length && (m == null || each.GetParameters ().Length > m.GetParameters ().Length))
							m = each;
				methods [key] = m;
			}
			if (m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters ();
			object[] values = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				values [i] = ps [i].ParameterType.IsInstanceOfType (args [i]) ? args [i] : System.Convert.ChangeType (args [i], ps [i].ParameterType);
			try {
				m.Invoke (target, values);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
			return true;
		}
	}
}
