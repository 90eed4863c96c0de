/*
 * Plays the audio once, delay seconds after each enable, at the shared sound level divided by 1.5.
 */
using UnityEngine;

public class PlaySoundWithDelay : MonoBehaviour {
	public AudioSource audioSource;
	public float delay;
	
	private float fTimer;
	
	private bool starShown;
	
	void OnEnable()
	{
		fTimer 		= delay;
		starShown 	= false;
	}
	
	void Update() 
	{
		if(!starShown && fTimer <= 0) {
			audioSource.volume = SoundControl.fSoundLevel / 1.5f;
			audioSource.Play();
			
			starShown = true;
		}
		else
			fTimer -= Time.deltaTime;
	}
}
