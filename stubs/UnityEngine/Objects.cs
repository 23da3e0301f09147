// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour): only the members that src/ and its hosts call. It is not
// Unity; it keeps live objects in a list so the game's scripts can run on this machine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object tests false, as in Unity.
		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Destroys at once here, unlike Unity, which delays actual destruction until after the
		/// current Update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is GameObject)
				((GameObject)obj).DestroyTree ();
			else if (obj is Component)
			{
				((Component)obj).gameObject.components.Remove ((Component)obj);
				obj.destroyed = true;
			}
		}

		/// <summary>
		/// The clone gets only a new name, the tag, position and rotation, with no components or
		/// children; Unity copies the whole object.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.tag = original.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static T FindObjectOfType<T> () where T : Component
		{
			return GameObject.live.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			live.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) { active = value; }
		public bool CompareTag (string tag) { return this.tag == tag; }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new ()
		{
			// Awake waits for the next Engine.Step here, unlike Unity, which calls it inside
			// AddComponent on an active object.
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		// Calls the named method, of any visibility, on each script of this object.
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (behaviour, methodName, value);
		}

		public static GameObject Find (string name)
		{
			return live.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		internal void DestroyTree ()
		{
			if (destroyed)
				return;
			destroyed = true;
			live.Remove (this);
			foreach (Component component in components)
				component.destroyed = true;
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.DestroyTree ();
			transform.SetParent (null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public bool CompareTag (string tag) { return gameObject.CompareTag (tag); }

		// Looks at this object first, then up through its parents.
		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T component = t.gameObject.GetComponent<T> ();
				if (component != null)
					return component;
			}
			return default (T);
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: children do not move with their parent, unlike Unity's world-space
		/// position.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform> ();

		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		public void SetParent (Transform newParent)
		{
			if (parent != null)
				parent.children.Remove (this);
			parent = newParent;
			if (parent != null)
				parent.children.Add (this);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			Vector3 euler = rotation.eulerAngles;
			rotation = Quaternion.Euler (euler.x + xAngle, euler.y + yAngle, euler.z + zAngle);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) { Engine.Resume (this, routine); }
		public void Invoke (string methodName, float time) { Engine.Schedule (this, null, methodName, time); }
	}
}
