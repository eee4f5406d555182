// Stand-in for the Unity engine: AudioSource, AudioClip, SpriteRenderer and Camera, without sound
// or drawing.
namespace UnityEngine {
	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		// Stand-in only: the last clip played, in place of the sound.
		public AudioClip lastPlayed;

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { lastPlayed = clip; }
	}

	public class SpriteRenderer : Behaviour {
		public Color color = Color.white;
	}

	public class Camera : Behaviour {
		// The camera on the active object tagged MainCamera.
		public static Camera main {
			get { return Engine.Live<Camera>().Find(c => c.enabled && c.CompareTag("MainCamera")); }
		}
	}
}
