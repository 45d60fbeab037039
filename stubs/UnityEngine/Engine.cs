// Stand-in for the Unity engine: time, input, screen, prefs, physics, GUI and level loading, only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>Scales time: at 0 nothing waits out.</summary>
		public static float timeScale = 1;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
	}

	public static class Screen {
		public static int width = 1920, height = 1080;
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue) {
			object value;
			return prefs.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Physics {
		/// <summary>
		/// The ground is flat: a ray straight down from at or above an active Terrain's height hits
		/// it below the origin; anything else hits nothing.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			Terrain terrain = Object.FindObjectOfType<Terrain>();
			if (!terrain || direction.y >= 0 || direction.x != 0 || direction.z != 0 || origin.y < terrain.transform.position.y)
				return false;
			hitInfo.point = new Vector3(origin.x, terrain.transform.position.y, origin.z);
			hitInfo.normal = Vector3.up;
			return true;
		}
	}

	/// <summary>Draws nothing: there is no renderer.</summary>
	public static class GUI {
		public static Color color = new Color(1, 1, 1, 1);
		public static void DrawTexture(Rect position, Texture image) {}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application {
		public static string loadedLevelName = "";

		/// <summary>Unloads the scene: every object is destroyed at the end of the frame.</summary>
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			foreach (GameObject go in PlayerLoop.objects.ToArray()) {
				if (go.transform.parent == null) Object.Destroy(go);
			}
		}
	}
}
