/*
 * Shows the button only when the current level is at least level.
 */
using UnityEngine;

public class DisableButton : MonoBehaviour {
	public GameObject	button;
	public int			level;
	
	void OnEnable () 
	{
		if( CakeFactory.iCurrentLevel >= level)
			button.SetActive(true);
		else
			button.SetActive(false);
	
	}
}
