// Stand-in for the Unity engine: GameObject, only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine {
	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		bool self = true;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") {}

		public GameObject(string name) {
			this.name = name;
			transform = Add(new Transform());
			PlayerLoop.objects.Add(this);
		}

		public bool activeSelf { get { return self; } }
		internal bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>
		/// Only Awake runs on activation; Unity also calls OnEnable, and OnDisable on deactivation.
		/// </summary>
		public void SetActive(bool value) {
			self = value;
			Wake();
		}

		/// <summary>Awake runs now when the object is active, else when it first becomes active.</summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = Add(new T());
			Wake();
			return c;
		}

		T Add<T>(T c) where T : Component {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T) return (T)(object)c;
			}
			return default(T);
		}

		public Component GetComponent(string type) {
			return components.Find(c => c.GetType().Name == type);
		}

		/// <summary>
		/// Inactive children are searched too, unlike Unity, whose default leaves them out.
		/// </summary>
		public T[] GetComponentsInChildren<T>() {
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) {
			foreach (Component c in components) {
				if (c is T) found.Add((T)(object)c);
			}
			foreach (Transform child in transform) child.gameObject.Collect(found);
		}

		/// <summary>Calls the method, private or not, on each MonoBehaviour of the object.</summary>
		public void SendMessage(string methodName) {
			// A missing method is skipped silently here; by default Unity reports an error when no
			// component receives the message.
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour) PlayerLoop.Call(c, methodName);
			}
		}

		public static GameObject Find(string name) {
			return PlayerLoop.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		internal void Wake() {
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.awoken) {
					mb.awoken = true;
					PlayerLoop.Call(mb, "Awake");
				}
			}
			foreach (Transform child in transform) child.gameObject.Wake();
		}

		internal GameObject CopyInto(Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(name);
			copy.self = self;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component c in components) {
				if (c == transform) continue;
				Component clone = (Component)c.Clone();
				MonoBehaviour mb = clone as MonoBehaviour;
				if (mb != null) mb.awoken = mb.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in transform) child.gameObject.CopyInto(map).transform.parent = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			return copy;
		}
	}
}
