// Stand-in for the Unity engine's object model (Unity is not on these machines): objects with
// Unity's null, game objects with components and a transform hierarchy, and behaviours that get
// their messages (Awake, Start, Update, contacts, sent names) by name. Nothing is drawn.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		internal virtual bool dead { get { return destroyed; } }

		internal Object Copy () { return (Object)MemberwiseClone (); }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.dead; }

		// A destroyed object compares equal to null and is false, as in Unity.
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public static bool operator == (Object a, Object b) { return IsNull (a) ? IsNull (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		/// <summary>
		/// Only a GameObject may be passed here: a component gives InvalidCastException, where
		/// Unity copies its object and returns the copied component. Children are not copied and
		/// components are shallow field-by-field copies, unlike Unity's copy of the whole
		/// hierarchy.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)(Object)Engine.Clone ((GameObject)(Object)original, position, rotation);
		}

		public static void Destroy (Object obj) { Destroy (obj, 0); }

		public static void Destroy (Object obj, float t)
		{
			Engine.destroys.Add (new Engine.Due { target = obj, at = t > 0 ? Time.now + t : double.MinValue });
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Deactivating sends no OnDisable here, unlike Unity; only a change to active wakes the
		/// object and sends OnEnable.
		/// </summary>
		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Engine.Wake (this);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default (T);
		}

		public Component GetComponent (System.Type type)
		{
			return components.Find (c => type.IsInstanceOfType (c));
		}

		public T[] GetComponents<T> ()
		{
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (c is T each)
					found.Add (each);
			return found.ToArray ();
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Component AddComponent (System.Type type)
		{
			Component c = (Component)System.Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour && activeInHierarchy)
				Engine.WakeOne (c);
			return c;
		}

		public void SendMessage (string methodName) { Engine.SendAll (this, methodName, new object[0]); }

		public void SendMessage (string methodName, object value) { Engine.SendAll (this, methodName, new object[] { value }); }

		/// <summary>
		/// The options argument is ignored: no error appears when nothing receives the message,
		/// unlike Unity with RequireReceiver.
		/// </summary>
		public void BroadcastMessage (string methodName, SendMessageOptions options)
		{
			if (!activeInHierarchy)
				return;
			Engine.SendAll (this, methodName, new object[0]);
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.BroadcastMessage (methodName, options);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.Find (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal override bool dead { get { return destroyed || gameObject.destroyed; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: switching it sends no OnEnable or OnDisable, which Unity's enabled
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Counted in scaled time: nothing fires while Time.timeScale is 0.
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Due { target = this, method = methodName, at = Time.now + time });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll (d => d.target == this && d.method == methodName);
		}

		// Runs to the first yield now, then one step each frame at any time scale.
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (routine.MoveNext ())
				Engine.coroutines.Add (c);
			return c;
		}

		public void StopCoroutine (Coroutine routine)
		{
			Engine.coroutines.Remove (routine);
		}

		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform up;
		internal List<Transform> children = new List<Transform> ();

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if ((object)up != null)
					up.children.Remove (this);
				up = value;
				if ((object)value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return (object)up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = (object)up == null ? value : Quaternion.Inverse (up.rotation) * (value - up.position); }
		}

		public Quaternion rotation {
			get { return (object)up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = (object)up == null ? value : Quaternion.Inverse (up.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public void Translate (Vector3 translation) { position += rotation * translation; }

		// Turns the forward axis toward the target, keeping the up axis above the horizon.
		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float length = d.magnitude;
			if (length > 0)
				rotation = Quaternion.Euler ((float)System.Math.Asin (-d.y / length) * Mathf.Rad2Deg, (float)System.Math.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}
}
