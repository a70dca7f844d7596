// Stand-in for the Unity engine, not the engine: game objects, their components and the
// coroutines the scripts start. Only the members that the game's scripts and the player call.
using System.Collections;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }

		/// <summary>The object leaves the scene at the end of the frame.</summary>
		public static void Destroy (Object obj) {
			((GameObject)obj).destroyed = true;
		}

		/// <summary>The object survives scene loads.</summary>
		public static void DontDestroyOnLoad (Object obj) {
			((GameObject)obj).kept = true;
		}
	}

	public class GameObject : Object {
		internal readonly System.Collections.Generic.List<Component> components = new System.Collections.Generic.List<Component>();
		internal bool kept, destroyed;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
			Engine.Awaken();
		}

		/// <summary>Adding a Transform, such as a RectTransform, replaces the one the object has.</summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			if (component is Transform added) {
				if (transform != null) {
					added.parent = transform.parent;
					components.Remove(transform);
				}
				transform = added;
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components)
				if (component is T found)
					return found;
			return default(T);
		}

		/// <summary>Finds only an object active in hierarchy.</summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs the routine to its first yield at once; Engine resumes it when its wait has passed.</summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume(this, routine);
		}
	}

	public class WaitForSecondsRealtime {
		internal readonly float seconds;

		public WaitForSecondsRealtime (float time) {
			seconds = time;
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public void Rotate (Vector3 eulers) {
			Vector3 angles = rotation.eulerAngles;
			rotation.eulerAngles = new Vector3((angles.x + eulers.x) % 360, (angles.y + eulers.y) % 360, (angles.z + eulers.z) % 360);
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}
}
