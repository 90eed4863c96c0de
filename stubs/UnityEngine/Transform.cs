// Stand-in for the Unity engine's Transform: a parent, children, and positions that add up along the
// hierarchy (rotation only as an angle about each axis).
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		Transform pParent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent {
			get { return pParent; }
			set {
				Vector3 world = position;
				if (pParent != null)
					pParent.children.Remove(this);
				pParent = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Vector3 position {
			get { return pParent == null ? localPosition : pParent.position + localPosition; }
			set { localPosition = pParent == null ? value : value - pParent.position; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void Rotate(float x, float y, float z) { eulerAngles += new Vector3(x, y, z); }
	}
}
