/*
 * Each time it is enabled, decides whether the garage icon blinks and whether the bike-ready
 * marker shows. While blinking, it alternates the normal and blink images every 0.6 seconds. It
 * raises the static bGarage1 and bGarage2 flags, which PlayerSelection reads on enable to choose
 * the first bike shown and then clears. Each bike-ready notice is raised only while its saved
 * ready flag is still false, and raising it sets that flag.
 */
using UnityEngine;

public class GarageBlink : MonoBehaviour {
	public GameObject normal,blink, bikeReady;
	
	public static bool bGarage1 = false;
	public static bool bGarage2 = false;
	
	public bool levelFail = false;
	
	private bool blinkNow = false;
	private bool blinkOn = false;
	
	private int extra;
	
	private float timer = 0.0f;
	
	void OnEnable()
	{
		normal.SetActive(true);
		blink.SetActive(false);
		
		// Unless levelFail is set, the thresholds drop by one: garage 2 blinks from level 13 and
		// garage 1 from level 6.
		if(!levelFail)
			extra = -1;
		else
			extra = 0;
		
		// Checked first, so a rider-0 player past both thresholds blinks for garage 2, not garage
		// 1. Rider 2 never blinks.
		if( (CakeFactory.iCurrentLevel >= (14 + extra) && CakeFactory.iSelectedRider != 2) )
		{
			blinkNow = true;
			bGarage2 = true;
		}
		 
		else if( CakeFactory.iCurrentLevel >= (7 + extra) && CakeFactory.iSelectedRider == 0)
		{
			bGarage1 = true;
			blinkNow = true;
		}
		else
			blinkNow = false;
		
		// Only on non-fail screens. Bike 1 is checked before bike 2, so when both are affordable
		// only bike 1's notice is raised this time.
		if(!levelFail) {
			if (	GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetBikeReadyStatus_1() == false 
				&&	GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetRiderOwnedStatus(1) == false
				&& ( GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetTotalMoney() >= PlayerSelection.iBikePrice[1]) ) 
			{
				bGarage1 = true;
				bikeReady.SetActive(true);
				GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().SetBikeReadyStatus_1(true);
			}
			
			else if (	GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetBikeReadyStatus_2() == false 
				&&	GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetRiderOwnedStatus(2) == false
				&& ( GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetTotalMoney() >= PlayerSelection.iBikePrice[2]) ) 
			{
				bGarage2 = true;
				bikeReady.SetActive(true);
				GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().SetBikeReadyStatus_2(true);
			}
			
			else
				bikeReady.SetActive(false);
		}
			
	}
	
	void Update()
	{
		if(blinkNow)
		{
		timer -= Time.deltaTime;
		// The timer starts at zero, so the first swap happens on the first blinking frame; after
		// that it refills to 0.6 seconds.
		if(timer <= 0)
		{
			timer = 0.6f;
			if(blinkOn)
			{
				normal.SetActive(true);
				blink.SetActive(false);
				
				blinkOn = false;
			}
			else
			{
				normal.SetActive(false);
				blink.SetActive(true);
				blinkOn = true;
			}
		}
		} 
		
		
	}
}
