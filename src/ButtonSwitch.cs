/*
 * Shows one of two button images, and each enable resets it to the up image.
 */
using UnityEngine;

public class ButtonSwitch : MonoBehaviour {
	public GameObject	buttonUp, buttonDown;
	
	void OnEnable()
	{
		OnUp ();
	}
	
	public void OnUp()
	{
		buttonUp.SetActive(true);
		buttonDown.SetActive(false);
	}
	
	public void OnDown()
	{
		buttonUp.SetActive(false);
		buttonDown.SetActive(true);
	}
}
