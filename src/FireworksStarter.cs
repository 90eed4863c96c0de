/*
 * Hides its fireworks whenever enabled; StartFireworks shows them and plays other sound 1.
 */
using UnityEngine;

public class FireworksStarter : MonoBehaviour {
	public GameObject fireworks;
	
	void OnEnable()
	{
		fireworks.SetActive(false);
	}
	
	public void StartFireworks()
	{
		fireworks.SetActive(true);
		GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>().Play_OtherSounds(1);
	}
}
