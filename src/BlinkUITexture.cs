/*
 * Flips the UITexture on or off every blinkTimer seconds, starting on the first frame.
 */
using UnityEngine;

public class BlinkUITexture : MonoBehaviour {
	private float 		fTimer;
	public  float       blinkTimer = 0.5f;
	
	void Update () {
		fTimer -= Time.deltaTime;
		
		if(fTimer <= 0) {
			gameObject.GetComponent<UITexture>().enabled =  !(gameObject.GetComponent<UITexture>().enabled);
			fTimer = blinkTimer;
		}
	}
}
