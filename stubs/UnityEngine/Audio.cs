// Stand-in for the Unity engine's AudioSource and AudioClip: nothing is heard, but a source plays for
// its clip's length (or until stopped, when it loops) at its volume.
namespace UnityEngine {
	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		internal bool bPlaying;
		internal float fTime;

		public bool isPlaying { get { return bPlaying; } }
		public void Play() { bPlaying = true; fTime = 0; }
		public void Stop() { bPlaying = false; }
	}
}
