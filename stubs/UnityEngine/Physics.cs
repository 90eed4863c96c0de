// Stand-in for the Unity engine's Rigidbody and colliders. There is no collision here: the engine
// moves a body by its velocity each frame, and triggers are entered by the host.
namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity;

		/// <summary>
		/// Pushes the body away from the point, weaker with distance and not at all past the radius;
		/// the force acts on a body of mass 1 for one physics step of 1/50 s.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) {
			Vector3 away = transform.position - explosionPosition;
			float distance = away.magnitude;
			if (distance > explosionRadius)
				return;
			Vector3 direction = distance > 0 ? away / distance : Vector3.up;
			velocity += direction * (explosionForce * (1 - distance / explosionRadius) / 50);
		}
	}

	public class Collider : Component { }

	public class BoxCollider : Collider { }
}
