/*
 * On each enable, restarts the scale tween and plays the star menu sound. About one second later
 * it hides the object and rewinds the tween for next time.
 */
using UnityEngine;

public class AutoScaleDisappear : MonoBehaviour {
	private float fTimer = 0.0f;
	
	void OnEnable()
	{
		ResetScale();
	}
	
	public void ResetScale()
	{
		gameObject.GetComponent<TweenScale>().ResetToBeginning();
		gameObject.GetComponent<TweenScale>().enabled = true;
		
		fTimer = 1.0f;
		GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>().Play_MenuSound((int)MenuSound.STAR);
	}
	
	void Update()
	{
			if(fTimer <= 0) {
				gameObject.SetActive(false);
				gameObject.GetComponent<TweenScale>().ResetToBeginning();
				fTimer = 1.0f;
			}
			else
				fTimer -= Time.deltaTime;
	}
}
