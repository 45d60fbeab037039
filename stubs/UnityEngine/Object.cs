// Stand-in for the Unity engine: Object and the component base classes, only what the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		internal Object Clone() { return (Object)MemberwiseClone(); }

		/// <summary>
		/// Copies the GameObject with its children and components; fields that point into the
		/// original hierarchy point into the copy. The copy gets Awake now and Start in the next frame.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).CopyInto(map);
			foreach (Object o in map.Values) {
				if (o is Component) Remap(o, map);
			}
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return copy;
		}

		static void Remap(Object o, Dictionary<Object, Object> map) {
			for (System.Type t = o.GetType(); t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue(o);
					Object[] array = value as Object[];
					if (array != null) {
						array = (Object[])array.Clone();
						for (int i = 0; i < array.Length; i++) array[i] = Mapped(array[i], map);
						f.SetValue(o, array);
					} else if (value is Object) {
						f.SetValue(o, Mapped((Object)value, map));
					}
				}
			}
		}

		static Object Mapped(Object o, Dictionary<Object, Object> map) {
			Object copy;
			return (object)o != null && map.TryGetValue(o, out copy) ? copy : o;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		/// <summary>Takes effect at the end of the frame, or after the delay in scaled time.</summary>
		public static void Destroy(Object obj, float t) {
			if (obj) PlayerLoop.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static T FindObjectOfType<T>() where T : Object {
			foreach (GameObject go in PlayerLoop.objects) {
				T c = go.activeInHierarchy ? go.GetComponent<T>() : null;
				if (c != null) return c;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(string methodName) {
			PlayerLoop.Run(this, (IEnumerator)PlayerLoop.Call(this, methodName));
		}

		public void Invoke(string methodName, float time) {
			PlayerLoop.Run(this, CallLater(methodName, time));
		}

		IEnumerator CallLater(string methodName, float time) {
			yield return new WaitForSeconds(time);
			PlayerLoop.Call(this, methodName);
		}
	}
}
