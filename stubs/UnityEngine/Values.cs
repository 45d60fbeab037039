// Stand-in for the Unity engine: value types and maths, only what the game's scripts call.
namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	}

	/// <summary>Only holds the Euler angles.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }

		/// <summary>
		/// Keeps the angles as given, negatives too; Unity reads eulerAngles back within 0 to 360.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) {
			Quaternion q = new Quaternion();
			q.eulerAngles = new Vector3(x, y, z);
			return q;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct RaycastHit {
		public Vector3 point, normal;
	}

	public struct Touch {}

	public static class Mathf {
		public static int Min(int a, int b) { return a < b ? a : b; }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// max is never reached here; Unity's float Range can return it.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}
