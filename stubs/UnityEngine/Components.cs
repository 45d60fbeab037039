// Stand-in for the Unity engine: rendering, physics and audio components and assets. Nothing is drawn or heard.

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer {
		public Material[] materials = new Material[0];
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Texture : Object {}
	public class Texture2D : Texture {}
	public class AudioClip : Object {}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Camera : Behaviour {}
	public class Terrain : Behaviour {}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour {
		public AudioRolloffMode rolloffMode;
		public float volume = 1;
		public float maxDistance = 500;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true for good once a clip is set; in Unity it turns false when the clip
		/// ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) {}
	}
}
