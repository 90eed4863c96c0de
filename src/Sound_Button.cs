/*
 * Plays the menu button sound through the SoundControl on the object tagged Sound.
 */
using UnityEngine;

public class Sound_Button : MonoBehaviour {
	
	public void ButtonTap()
	{
		GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>()
			.Play_MenuSound((int)MenuSound.Button);
	}
}
