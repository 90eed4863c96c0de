// Stand-in for the Unity engine's Material, Texture and Animation: names only, nothing is drawn.
namespace UnityEngine {
	public class Texture : Object { }

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Animation : Behaviour {
		string sPlaying;
		public bool Play(string animation) { sPlaying = animation; return true; }
		public bool IsPlaying(string animation) { return sPlaying == animation; }
	}
}
