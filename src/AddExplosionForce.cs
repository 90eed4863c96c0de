/*
 * Detaches one part as a physics body: it gets a rigidbody and collider, is pushed from a blast
 * point, and is reparented under "Stigma(Clone)".
 */
using UnityEngine;

public class AddExplosionForce : MonoBehaviour {
	
	public void BreakApart(Vector3 explosionPos) {
		if(!GetComponent<Rigidbody>()) {
			gameObject.AddComponent<Rigidbody>();
		}
		gameObject.AddComponent<BoxCollider>();
		
		GetComponent<Rigidbody>().AddExplosionForce(450.0f, explosionPos, 200.0f);
		transform.parent = GameObject.Find("Stigma(Clone)").transform;
	} 
}
