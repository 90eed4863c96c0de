/*
 * Runs the rider and bike selection screen. The arrows step iCurRiderCount through three riders.
 * Each step retextures the bike and rider materials, drops this object in with a tween, and sets
 * which of the buy, owned, selected, lock and play widgets show. Ownership is read from
 * PlayerPrefsData into bOwned on Awake and on each enable. Buy deducts the price, saves ownership
 * and then selects the rider. A selection is stored in CakeFactory.iSelectedRider and passed to
 * LevelData's speed setting. OnEnable uses GarageBlink's static flags to open on the flagged bike,
 * then clears them.
 */
using UnityEngine;
using System.Collections;

public class PlayerSelection : MonoBehaviour {
	/// <summary>
	/// Prefix put in front of every money amount shown.
	/// </summary>
	private const string 	currency = "   ";
	private PlayerPrefsData playerPrefsData;
	private SoundControl	soundControl;
		
	public Material 	Bike,RiderBody;
	public Texture[] 	texBike, texRiderBody;
	public UITexture 	riderLeft, riderRight;
	public GameObject 	bikePriceTxt;
	public GameObject[] bikeSpecs;
	public UILabel		totalMoney,bikePrice;
	
	public GameObject	buyButton, selectedImg, ownedImg, playButton, lockImg, noMoney;
	public GameObject 	fireworksL, fireworksR;
	
	/// <summary>
	/// Ownership cached per rider index; Buy updates this and the saved copy together.
	/// </summary>
	private bool[] 		bOwned = new bool[3];
	private int 		iCurRiderCount ;
	/// <summary>
	/// Rider indices run from 0 to 2, and they index texBike, texRiderBody, bikeSpecs and
	/// iBikePrice, so each needs at least three entries.
	/// </summary>
	private int			iCharCount = 3	;
	
	/// <summary>
	/// Shared prices indexed by rider, filled in Awake and read by GarageBlink; the values are zero
	/// until Awake has run.
	/// </summary>
	public static int[] iBikePrice = new int[3];
	
	public GameObject   charJacket;
	public Animation	charAnim;
	
	void Awake ()
	{
		playerPrefsData = GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>();
		soundControl    = GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>();
		totalMoney.text =  currency + playerPrefsData.GetTotalMoney().ToString();
		// Rider 0 is free; riders 1 and 2 cost 4000 and 14000.
		iBikePrice[0] = 0;
		iBikePrice[1] = 4000;
		iBikePrice[2] = 14000;
		
		for(int i = 0; i < 3; i++) {
			bOwned[i] = playerPrefsData.GetRiderOwnedStatus(i);	
		}

		buyButton.SetActive(false);
		selectedImg.SetActive(true);
		ownedImg.SetActive(true);
		playButton.SetActive(true);
		lockImg.SetActive(false);
		
		
		charJacket.SetActive(false);
	}
	
	void OnEnable()
	{
		playButton.SetActive(true);
		playerPrefsData = GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>();
		totalMoney.text =  currency + playerPrefsData.GetTotalMoney().ToString();
		
		for(int i = 0; i < 3; i++) {
			bOwned[i] = playerPrefsData.GetRiderOwnedStatus(i);	
		}

		// A garage flag opens on the flagged bike, with bGarage2 checked first. The stored
		// selection is cleared to -1, so SwitchRider shows no bike as selected. NextRider then
		// steps from 1 to rider 2, or from 0 to rider 1.
		if(GarageBlink.bGarage2) {
			CakeFactory.iSelectedRider 	= -1;
			iCurRiderCount 				= 1;
			NextRider();
		}
		else if(GarageBlink.bGarage1) {
			CakeFactory.iSelectedRider 	= -1;
			iCurRiderCount 				= 0;
			NextRider();
		}
		else {
			buyButton.SetActive(false);
			selectedImg.SetActive(true);
			ownedImg.SetActive(false);
			playButton.SetActive(true);
			lockImg.SetActive(false);
			
			// With no rider chosen, starting at 1 and calling PrevRider shows rider 0. The widgets
			// are then forced to the owned and selected look, while iSelectedRider stays -1.
			if(CakeFactory.iSelectedRider == -1) {
				iCurRiderCount = 1;
				PrevRider();
				
				buyButton.SetActive(false);
				selectedImg.SetActive(true);
				ownedImg.SetActive(true);
				playButton.SetActive(true);
				lockImg.SetActive(false);
				
			}
			else {
				// Shows the saved rider. SelectRider stores it again only if bOwned says it is
				// owned.
				iCurRiderCount = CakeFactory.iSelectedRider;
				SwitchRider();
				SelectRider();
			}
			
			// Same arrow rule as SwitchRider: there is no left arrow on rider 0 and no right arrow
			// on rider 2.
			if(iCurRiderCount == 0) {
				riderLeft.enabled = false;
				riderRight.enabled = true;
			}
			else if(iCurRiderCount == 2) {
				riderLeft.enabled = true;
				riderRight.enabled = false;
			}
			else {
				riderLeft.enabled = true;
				riderRight.enabled = true;
			}
		}
		
		// Cleared here so each flag affects only one opening of this screen.
		GarageBlink.bGarage1 = GarageBlink.bGarage2 = false;
		
		charAnim.Play("StandIdle");
	}
	
	void Update () 
	{
		
	}
	
	// Button functions
	
	public void NextRider()
	{
		// Clamped at the last rider: a tap there moves nothing but still refreshes the price
		// label. Stepping from 1 to 2 also hides the right arrow.
		if(iCurRiderCount < iCharCount - 1) {
			iCurRiderCount++;
			SwitchRider();
			riderLeft.enabled = true;
			
			if(iCurRiderCount >= iCharCount - 1)
				riderRight.enabled = false;
		}
		bikePrice.text = currency + iBikePrice[iCurRiderCount].ToString();
	}
	
	public void PrevRider()
	{
		if(iCurRiderCount > 0) {
			iCurRiderCount--;
			SwitchRider();
			riderRight.enabled = true;
			
			if(iCurRiderCount <= 0)
				riderLeft.enabled = false;
		}
		bikePrice.text = currency + iBikePrice[iCurRiderCount].ToString();
	}
	
	private void SwitchRider()
	{
		fireworksL.SetActive(false);
		fireworksR.SetActive(false);
		
		// Lifts this object to y 1002 and tweens it down to 999.5 over 0.4 seconds, so each switch
		// drops the display in from above.
		transform.position = new Vector3(transform.position.x, 1002.0f, transform.position.z);
		iTween.MoveTo(this.gameObject, 
		 	iTween.Hash(
				"y", 999.5f,
				"time", 0.4f,
				"easeType", iTween.EaseType.easeOutQuart
			) );
		
		// Change the material
		Bike.mainTexture = texBike[iCurRiderCount];
		// These are Material objects, so every renderer using Bike or RiderBody shows the new
		// textures.
		RiderBody.mainTexture = texRiderBody[iCurRiderCount];
		
		SwitchSpecs(iCurRiderCount);
		
		// Resets to the locked look first; the branches below then turn on the selected, owned or
		// buy state.
		noMoney.SetActive(false);
		bikePrice.gameObject.SetActive(true);
		buyButton.SetActive(false);
		bikePriceTxt.SetActive(true);
		ownedImg.SetActive(false);
		selectedImg.SetActive(false);
		lockImg.SetActive(true);
		
		// The selected rider is checked before ownership, so the currently chosen rider never
		// shows ownedImg here.
		if(CakeFactory.iSelectedRider == iCurRiderCount)
		{
			selectedImg.SetActive(true);
			bikePrice.gameObject.SetActive(false);
			bikePriceTxt.SetActive(false);
			lockImg.SetActive(false);
			playButton.SetActive(true);
		}
		else if(bOwned[iCurRiderCount])
		{
			ownedImg.SetActive(true);
			selectedImg.SetActive(true);
			bikePrice.gameObject.SetActive(false);
			lockImg.SetActive(false);
			playButton.SetActive(true);
		}
		else
		{
			// An unowned rider keeps the lock and price visible, shows Buy and hides Play.
			buyButton.SetActive(true);
			playButton.SetActive(false);
			selectedImg.SetActive(false);
		}
		
		if(iCurRiderCount == 0) {
			riderLeft.enabled = false;
			riderRight.enabled = true;
			
			charJacket.SetActive(false);
		}
		else if(iCurRiderCount == 2) {
			riderLeft.enabled = true;
			riderRight.enabled = false;
			
			charJacket.SetActive(true);
		}
		else {
			riderLeft.enabled = true;
			riderRight.enabled = true;
		
			charJacket.SetActive(false);		
		}
	}
	
	public void SelectRider()
	{
		// Riders not marked owned are ignored, so nothing is stored for them.
		if(bOwned[iCurRiderCount]) {
			playButton.SetActive(true);
			selectedImg.SetActive(true);
			buyButton.SetActive(false);
			ownedImg.SetActive(false);
			bikePriceTxt.SetActive(false);
			
			// Save the rider selected
			CakeFactory.iSelectedRider 	= iCurRiderCount;
			GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().SetStigmaSpeed(iCurRiderCount);
			soundControl.Play_MenuSound((int)MenuSound.CPOP);
		}
	}
	
	public void Buy()
	{
		// The price is compared with the money total: rider 1 needs at least 4000. On success the
		// money drops by the price before ownership is recorded.
		if( iBikePrice[iCurRiderCount] <=  playerPrefsData.GetTotalMoney() )
		{
			lockImg.SetActive(false);
			playerPrefsData.IncrementTotalMoney( - iBikePrice[iCurRiderCount]);
			// This must be set before SelectRider, which refuses riders not marked owned.
			bOwned[iCurRiderCount] = true;
			buyButton.SetActive(false);
			ownedImg.SetActive(true);
			SelectRider();
			totalMoney.text =  currency + playerPrefsData.GetTotalMoney();
			playerPrefsData.SetRiderOwnedStatus(iCurRiderCount, true);
			playerPrefsData.Save();
			StartCoroutine(BoughtFireworks());
			
			
		}
		else {
			// This warning stays up until the next SwitchRider hides it.
			noMoney.SetActive(true);
		}
	}
	
	/// <summary>
	/// Stores the current rider and applies its textures and speed without checking ownership.
	/// </summary>
	public void ResetRider()
	{
		CakeFactory.iSelectedRider 	= iCurRiderCount;
		Bike.mainTexture = texBike[iCurRiderCount];
		RiderBody.mainTexture = texRiderBody[iCurRiderCount];
		GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().SetStigmaSpeed(iCurRiderCount);
	}
	
	private void SwitchSpecs(int index) 
	{
		bikeSpecs[0].SetActive(false);
		bikeSpecs[1].SetActive(false);
		bikeSpecs[2].SetActive(false);
		
		// Only the spec panel for index stays visible; index must be 0 to 2.
		bikeSpecs[index].SetActive(true);
	}
	
	IEnumerator BoughtFireworks()
	{
		// Shows the fireworks and the thumbs-up pose for 1.4 seconds, then returns to idle.
		fireworksL.SetActive(true);
		fireworksR.SetActive(true);
		
		charAnim.Play("ThumbsUp");
		yield return new WaitForSeconds(1.4f);
		charAnim.Play("StandIdle");
		
		fireworksL.SetActive(false);
		fireworksR.SetActive(false);		
	}
}
