// Stand-in for the Unity engine's player loop, stand-in only: the host (a test or the example) runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class PlayerLoop {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Routine> routines = new List<Routine>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float at;
		}

		/// <summary>
		/// One frame: time moves on, Start (once) then Update on each enabled MonoBehaviour of each
		/// active object, due Invokes and coroutines, OnGUI, due Destroys.
		/// </summary>
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Send("Start");
			Send("Update");
			foreach (Routine r in routines.ToArray()) {
				if (r.at > Time.time) continue;
				routines.Remove(r);
				if (r.owner) Run(r.owner, r.steps);
			}
			Send("OnGUI");
			for (int i = 0; i < destroys.Count; i++) {
				if (destroys[i].Value > Time.time) continue;
				Object o = destroys[i].Key;
				destroys.RemoveAt(i--);
				Kill(o);
			}
		}

		/// <summary>Destroys every object and resets time, for a new scene.</summary>
		public static void Clear() {
			foreach (GameObject go in objects.ToArray()) Kill(go);
			destroys.Clear();
			routines.Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
		}

		static void Send(string method) {
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject go in objects) {
				foreach (Component c in go.components) {
					if (c is MonoBehaviour) running.Add((MonoBehaviour)c);
				}
			}
			foreach (MonoBehaviour mb in running) {
				if (!mb || !mb.enabled || !mb.gameObject.activeInHierarchy || (method == "Start") == mb.started) continue;
				if (method == "Start") mb.started = true;
				Call(mb, method);
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps) {
			if (!steps.MoveNext()) return;
			WaitForSeconds wait = steps.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, steps = steps, at = Time.time + (wait != null ? wait.seconds : 0) });
		}

		internal static object Call(object target, string method) {
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			return m == null ? null : m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>OnDestroy on each component of the object and its children, then they count as destroyed.</summary>
		static void Kill(Object o) {
			if (!o) return;
			GameObject go = o as GameObject;
			// Kept before go counts as destroyed, and so as null.
			bool whole = go != null;
			Component[] parts = whole ? go.GetComponentsInChildren<Component>() : new Component[] { (Component)o };
			foreach (Component c in parts) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken) Call(mb, "OnDestroy");
			}
			foreach (Component c in parts) {
				c.destroyed = true;
				if (!whole) {
					c.gameObject.components.Remove(c);
				} else {
					c.gameObject.destroyed = true;
					objects.Remove(c.gameObject);
				}
			}
			if (whole && (object)go.transform.parent != null) go.transform.parent = null;
		}
	}
}
