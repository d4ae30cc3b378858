// The example host: it does Unity's part for the game's scripts. It builds each scene in code,
// filling the scripts' public fields the way the Inspector would, starts at scene 0, runs frames
// of 1/60 s and turns typed lines into what a player does (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no scene state of its own: objects live in Engine.objects, Build fills that list for each
/// scene Engine loads, and typed commands act on it between frames.
/// </summary>
public static class Program
{
	// Fields that hold an object known under another name.
	static readonly Dictionary<string, string> alias = new Dictionary<string, string> {
		{ "levelselection", "levelselectionpanel" }, { "modeselection", "modeselectionpanel" },
		{ "bike", "car" }, { "Bike", "car" }, { "biker", "car" }, { "player", "car" }, { "playercar", "car" },
		{ "target", "car" }, { "train1call", "Train" }, { "traincall", "Train 2" }
	};
	// What the code opens starts hidden: dialogs, store, level lists, panels, tips and hints.
	static readonly string[] hidden = {
		"QuitDialog", "soundSetting", "gamepause", "watchvideo", "levelselectionpanel", "modeselectionpanel",
		"stuntlevelselevtion", "store", "carSeletion", "madeby", "NearMissAnimation", "NoEnoughTip", "InsuffTextObj",
		"PlayerCar1", "PlayerCar2", "PlayerCar3", "s1", "s2", "s3", "levelfailed", "levelComplete", "Cemara",
		"stop", "stop1", "stop2", "fireworks", "tiltDemo", "RestPanel"
	};
	// One contact object for each tag that the scripts check, named after it.
	static readonly string[] tags = {
		"hurdel", "checkPoint", "gameover", "levelcomplete", "ramp1", "RampStart", "DeadTrigger", "camera",
		"fortrain1call", "stop", "stop1", "stop2", "Wall", "DemoTrainCollider", "Destroyer"
	};

	public static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Do (line);
	}

	// Loads scene 0 and runs its first frame.
	public static void Start ()
	{
		// Engine calls build inside Frame, when it performs the load that LoadLevel only queues,
		// so this must be set before the first Frame.
		Engine.build = Build;
		Engine.quit = false;
		Application.LoadLevel (0);
		Engine.Frame ();
	}

	// Carries out one input line; a line with words missing or not numbers where numbers are due is skipped.
	public static void Do (string line)
	{
		try {
			Act (line);
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is OverflowException) {
			Console.WriteLine ("unknown line: " + line);
		}
	}

	// An action is seen by the frame that follows it.
	static void Act (string line)
	{
		string[] w = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w [0].StartsWith ("#"))
			return;
		Console.WriteLine ("> " + line.Trim ());
		switch (w [0]) {
		case "click":
			GameObject target = GameObject.Find (w [1]);
			// Form: click object method [argument]; only active objects are found, only enabled
			// scripts get the call, and the one optional argument comes from Arg.
			if (target == null || !Engine.SendAll (target, w [2], w.Length > 3 ? new[] { Arg (w [3]) } : new object[0]))
				Console.WriteLine ("nothing active named " + w [1] + " takes " + w [2]);
			break;
		case "key":
			Engine.Press (w [1]);
			break;
		case "touch":
			// The phase is matched ignoring case; the touch lasts one frame, since Frame clears
			// the list at its end.
			Engine.Touch (Enum.Parse<TouchPhase> (w [1], true), Number (w [2]), Number (w [3]));
			break;
		case "move":
			Vector3 to = new Vector3 (Number (w [2]), Number (w [3]), Number (w [4]));
			GameObject moved = GameObject.Find (w [1]);
			if (moved == null)
				Console.WriteLine ("nothing active named " + w [1]);
			else
				moved.transform.position = to;
			break;
		case "enter":
		case "exit":
		case "hit":
			// Each side gets the message with the other as argument, so the pair may be given in
			// either order.
			Contact (w [0], GameObject.Find (w [1]), GameObject.Find (w [2]));
			Contact (w [0], GameObject.Find (w [2]), GameObject.Find (w [1]));
			break;
		case "wait":
			// Seconds become frames at 60 a second, rounded: "wait 0.5" runs 30 frames; zero or
			// less runs none. The return skips Act's closing frame.
			for (int i = (int)Math.Round (double.Parse (w [1], CultureInfo.InvariantCulture) * 60); i > 0 && !Engine.quit; i--)
				Engine.Frame ();
			return;
		case "show":
			Console.WriteLine ("time scale " + Time.timeScale.ToString (CultureInfo.InvariantCulture));
			for (int i = 1; i < w.Length; i++)
				foreach (GameObject g in Engine.objects.FindAll (o => o.name == w [i])) {
					Text text = g.GetComponent<Text> ();
					Transform t = g.transform;
					Console.WriteLine (g.name + (g.activeInHierarchy ? " active" : " hidden") + (text ? " text=\"" + text.text + "\"" : "") + " at " + t.position
						+ " rotation " + t.eulerAngles + " scale " + t.localScale + (t.parent ? " parent " + t.parent.name : ""));
					foreach (Component c in g.GetComponents<Component> ())
						if (!(c is Transform))
							Console.WriteLine ("  " + c.GetType ().Name + Fields (c, ""));
				}
			return;
		default:
			Console.WriteLine ("unknown line: " + line);
			return;
		}
		Engine.Frame ();
	}

	/// <summary>
	/// Int first, then float, else the text: "3" gives int 3, "2.5" float 2.5, "on" the string;
	/// Engine's Send converts it to the parameter's type.
	/// </summary>
	static object Arg (string s)
	{
		if (int.TryParse (s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
			return i;
		if (float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
			return f;
		return s;
	}

	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	// The public fields that the Inspector shows, those with a plain value; a settings object by its own fields.
	static string Fields (object o, string prefix)
	{
		string s = "";
		// Vectors, arrays and references are skipped; a nested serializable object adds its fields
		// under a dotted prefix, e.g. bikeSetting.maxSteerAngle=40.
		foreach (FieldInfo f in o.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			Type t = f.FieldType;
			object v = f.GetValue (o);
			if (f.IsDefined (typeof(HideInInspector)))
				continue;
			if (t.IsPrimitive || t.IsEnum)
				s += " " + prefix + f.Name + "=" + Convert.ToString (v, CultureInfo.InvariantCulture);
			else if (t == typeof(string))
				s += " " + prefix + f.Name + "=\"" + v + "\"";
			else if (t == typeof(Sprite))
				s += " " + prefix + f.Name + "=" + ((Sprite)v ? ((Sprite)v).name : "none");
			else if (t.IsClass && t.IsSerializable && !t.IsArray && v != null)
				s += Fields (v, prefix + f.Name + ".");
		}
		return s;
	}

	static void Contact (string kind, GameObject a, GameObject b)
	{
		if (a == null || b == null) {
			Console.WriteLine ("no such active object for " + kind);
			return;
		}
		if (kind == "hit")
			Engine.SendAll (a, "OnCollisionEnter", new object[] { new Collision { gameObject = b } });
		else
			Engine.SendAll (a, kind == "enter" ? "OnTriggerEnter" : "OnTriggerExit", new object[] { b.GetComponent<Collider> () ?? b.AddComponent<BoxCollider> () });
	}

	// Finds the object of the scene with that name, active or not, or makes it.
	static GameObject Obj (string name, params Type[] parts)
	{
		// The first object with the name wins, and a new GameObject adds itself to Engine.objects;
		// a component type already present is not added again.
		GameObject g = Engine.objects.Find (o => o.name == name) ?? new GameObject (name);
		foreach (Type t in parts)
			if (g.GetComponent (t) == null)
				g.AddComponent (t);
		return g;
	}

	static T Add<T> (string name, Vector3 position) where T : Component
	{
		// Unlike Obj, this always adds another T even when one is already there.
		GameObject g = Obj (name);
		g.transform.position = position;
		return g.AddComponent<T> ();
	}

	static void Build (string scene)
	{
		if (scene == "Splash") {
			Obj ("Splash").AddComponent<Splash> ();
			return;
		}
		// Engine runs build with its building flag set, so scripts added here are not woken until
		// Build returns, after Fill has set their fields and the hidden objects are inactive.
		Obj ("GameManager", typeof(AudioSource)).AddComponent<GameManager> ();
		foreach (string name in new[] { "musicContainer", "musicContainer1", "trainHornSoundContainer" })
			Obj (name, typeof(AudioSource));
		if (scene == "MainMenu") {
			Obj ("StoreManager").AddComponent<StoreManager> ();
			Obj ("Bike2").transform.position = new Vector3 (10, 0, 0);
			Obj ("Bike3").transform.position = new Vector3 (20, 0, 0);
			Add<SmoothMouseLook> ("SmoothMouseLook", new Vector3 (295, 5, -10));
			Add<HurdleMove> ("HurdleMove", new Vector3 (300, 0, 30)).speed = 0.05f;
			Obj ("lookAt").transform.position = new Vector3 (295, 0, 0);
		} else {
			GameObject car = Obj ("car", typeof(BoxCollider), typeof(Rigidbody), typeof(BikeControl), typeof(BikeAnimation), typeof(RCCCarControllerV2), typeof(DeadTrigger));
			car.tag = "Player";
			car.transform.position = new Vector3 (0, 1, 0);
			car.AddComponent<RampTrigger> ().BikeName = "car";
			GameObject ramp = Obj ("ramp", typeof(BoxCollider));
			ramp.tag = "ramp1";
			// Out of Engine.objects, the ramp is missed by Find, the scene wake-up and the next
			// load's clear; it is reached only through Hurdle_Generator.ramp, and copies made by
			// Instantiate do join the scene.
			Engine.objects.Remove (ramp);
			Obj ("Hurdle_Generator").AddComponent<Hurdle_Generator> ().ramp = ramp;
			Obj ("Train", typeof(Animator)).GetComponent<Animator> ().enabled = false;
			Obj ("Train 2");
			Obj ("RampImage", typeof(Image), typeof(Button));
			Obj ("GroundTrigger1", typeof(BoxCollider)).AddComponent<GroundTrigger1> ();
			Obj ("GroundTrigger2", typeof(BoxCollider)).AddComponent<GroundTrigger2> ();
			Obj ("Demo").AddComponent<Demo> ().demo = true;
			Obj ("demoCollider", typeof(BoxCollider));
			Add<SmoothFollow> ("SmoothFollow", new Vector3 (0, 6, -10));
			Add<LookAt> ("LookAt", new Vector3 (5, 3, -5));
			Obj ("BikeCamera").AddComponent<BikeCamera> ();
			foreach (string tag in tags) {
				// Stop tags get names such as stopTrigger, so these are not the stop objects in
				// the hidden list and stay active.
				GameObject g = Obj (tag.StartsWith ("stop") ? tag + "Trigger" : tag, typeof(BoxCollider));
				g.tag = tag;
				g.transform.position = new Vector3 (20, 0, 0);
			}
			Obj ("hurdel").AddComponent<HurdleMove> ().speed = 0.1f;
		}
		// ToArray because Fill makes objects while this runs; those new objects are not visited in
		// this pass.
		foreach (GameObject g in Engine.objects.ToArray ())
			foreach (MonoBehaviour script in g.GetComponents<MonoBehaviour> ())
				Fill (script);
		foreach (string name in hidden)
			Engine.objects.Find (o => o.name == name)?.SetActive (false);
	}

	// Gives each empty public field an object named after it, as the Inspector would.
	static void Fill (MonoBehaviour script)
	{
		// Skips inherited fields, fields already set (such as ramp above) and fields whose type's
		// namespace does not start with UnityEngine.
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			Type type = f.FieldType.IsArray ? f.FieldType.GetElementType () : f.FieldType;
			if (f.GetValue (script) != null || type.Namespace == null || !type.Namespace.StartsWith ("UnityEngine"))
				continue;
			string name = alias.TryGetValue (f.Name, out string other) ? other : f.Name;
			if (!f.FieldType.IsArray) {
				f.SetValue (script, Value (type, name));
				continue;
			}
			// Length comes from the aliased name: 21 for LockLevelBtn and Interect, 3 for names
			// starting with CrowsCameras and for StartCars, 6 for StartCarsPos, 2 for sound and
			// music, else 1; elements are named LockLevelBtn0 to LockLevelBtn20 and so on.
			int count = name == "LockLevelBtn" || name == "Interect" ? 21 : name.StartsWith ("CrowsCameras") || name == "StartCars" ? 3 : name == "StartCarsPos" ? 6 : name == "sound" || name == "music" ? 2 : 1;
			Array values = Array.CreateInstance (type, count);
			for (int i = 0; i < count; i++)
				values.SetValue (Value (type, name + i), i);
			f.SetValue (script, values);
		}
	}

	static object Value (Type type, string name)
	{
		if (type == typeof(Sprite))
			return new Sprite { name = name };
		if (type == typeof(GameObject))
			return Obj (name);
		// The Image goes on first so that Button.image finds one.
		if (type == typeof(Button))
			Obj (name, typeof(Image));
		return Obj (name, type).GetComponent (type);
	}
}

// The splash scene's part: it goes on to the saved level.
public class Splash : MonoBehaviour
{
	void Start ()
	{
		// With no saved value GetInt gives 0, so "Level 0" is asked for; Build gives it the level
		// layout, as it does any name but Splash and MainMenu.
		Application.LoadLevel ("Level " + PlayerPrefs.GetInt ("Level"));
	}
}
