// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour.
using System.Collections;

namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		bool bEnabled = true;
		internal bool bStarted, bAwoken;

		public bool enabled {
			get { return bEnabled; }
			set {
				if (value == bEnabled)
					return;
				bEnabled = value;
				// OnEnable and OnDisable run only after Engine.Load sets bLive, while Unity calls
				// them at once on an active object.
				if (Engine.bLive && gameObject.activeInHierarchy) {
					if (value)
						Engine.Enable(this);
					else
						Engine.Disable(this);
				}
			}
		}
		public bool isActiveAndEnabled { get { return bEnabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object current;
		internal float fWait;
		internal int iFrame, iTick;
		internal bool bDone;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }
}
