// Stand-in for the Unity engine, not Unity itself: the objects, components and transforms that
// the game's scripts call, held in the scene that Engine runs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		public string name;

		// The object that holds target stays when the next scene loads.
		public static void DontDestroyOnLoad (Object target) {
			GameObject owner = target as GameObject ?? ((Component)target).gameObject;
			owner.kept = true;
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		// Joins the live scene, with a transform and a component of each type.
		public GameObject (string name, params Type[] types) {
			this.name = name;
			transform = (Transform)AddComponent (typeof(Transform));
			foreach (Type type in types)
				AddComponent (type);
			Engine.objects.Add (this);
		}

		internal Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components)
				if (component is T found)
					return found;
			return default(T);
		}

		public void SetActive (bool value) {
			active = value;
		}

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// An active object by name, or by a path of names such as "Game UI/Ball Out".
		public static GameObject Find (string path) {
			string[] names = path.Split ('/');
			foreach (GameObject candidate in Engine.objects) {
				Transform at = candidate.transform;
				int i = names.Length - 1;
				while (i >= 0 && at != null && at.gameObject.name == names[i]) {
					at = at.parent;
					i--;
				}
				if (i < 0 && candidate.activeInHierarchy)
					return candidate;
			}
			return null;
		}

		// Calls the method of that name, private ones too, on each component that has it.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ())
				Engine.Call (component, methodName, value);
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag) {
			return gameObject.tag == tag;
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Collider : Component {
	}

	// The ball's body: no physics runs here, so its speed is what the host or the scripts set.
	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	// World position and rotation; the children are enumerated as in Unity.
	public class Transform : Component, IEnumerable {

		public Vector3 position;
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);
		public Transform parent { get; private set; }
		List<Transform> children = new List<Transform>();

		public void SetParent (Transform value) {
			parent = value;
			value.children.Add (this);
		}

		// Turns forward (z) towards the target, world up kept up.
		public void LookAt (Transform target) {
			double dx = target.position.x - position.x;
			double dy = target.position.y - position.y;
			double dz = target.position.z - position.z;
			double degrees = 180 / Math.PI;
			rotation = Quaternion.Euler ((float)(-Math.Atan2 (dy, Math.Sqrt (dx * dx + dz * dz)) * degrees), (float)(Math.Atan2 (dx, dz) * degrees), 0);
		}

		public IEnumerator GetEnumerator () {
			return children.GetEnumerator ();
		}
	}
}
