/*
 * Times and scores a motorcycle level run. While MotorcycleController.isControllable is true,
 * Update advances a minutes, seconds and hundredths timer shown in three labels, and
 * IncrementCurrentMoney adds up the money collected. ResetStarsAndStuff clears money, stars, timer
 * and the shared static outcome flags before a run. CheckStarConditions then adds the run's money
 * to the saved total, works out a star rating, unlocks the next level and saves. Static fields
 * carry the current level and outcome flags shared with other classes.
 */
using UnityEngine;
using System.Xml.Serialization;

public class CakeFactory : MonoBehaviour {

    public const int iMaxLevel = 20;
    public static int iCurrentLevel = -1, iPreviousLevel = -1;
    public static float fDefaultTimeScale = 1;
    private PlayerPrefsData playerPrefsData;
    public GameObject StarParticle;

    public static bool bLevelFail, bLevelComplete;

    private bool bFinish;
    private int iStarCount;

    public int[] iMaxCoinsPerLevel;
    private int iCurrentMoney;
    public UILabel txtLevelMoney, txtTotalMoney, txtCompleteMoney, txtTotalMoneyGarage;
    public UILabel currentMoneyDisplay, currentLevelDisplay;
    public UILabel timerMin, timerSec, timerMilliSec;
    private float fMin, fSec, fMilliSec;

    public static int iSelectedRider = -1;

    public GameObject[] popups;


    // Use this for initialization
    private void Start() {
        // Needs an object tagged "Cake" that carries a PlayerPrefsData component.
        playerPrefsData = GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>() as PlayerPrefsData;
        fMin = fSec = fMilliSec = 0;
    }

    // Update is called once per frame
    private void Update() {
        if (MotorcycleController.isControllable == true) {
            fMilliSec += Time.deltaTime;
            // fMilliSec holds the fraction of a second; a full second moves into fSec and the
            // remainder is kept, so no frame time is lost.
            if (fMilliSec >= 1.0f) {
                fSec++;
                fMilliSec--;
                if (fSec >= 60) {
                    fMin++;
                    fSec -= 60;
                }
                if (fSec > 9) {
                    timerSec.text = fSec.ToString();
                } else {
                    // Adding a char to a string concatenates them, so 7 seconds shows as "07".
                    timerSec.text = '0' + fSec.ToString();
                }
                if (fMin > 9) {

                    timerMin.text = fMin.ToString();
                } else {
                    timerMin.text = '0' + fMin.ToString();
                }
            }
            // Shows hundredths of a second, so 0.057 becomes 5 and is shown as "05".
            if (Mathf.FloorToInt(fMilliSec * 100) > 9) {
                timerMilliSec.text = Mathf.FloorToInt(fMilliSec * 100).ToString();
            } else {
                timerMilliSec.text = '0' + Mathf.FloorToInt(fMilliSec * 100).ToString();
            }
        }
    }
    public void ResetStarsAndStuff() {
        iStarCount = 0;
        iCurrentMoney = 0;
        bFinish = false;
        currentMoneyDisplay.text = "$ " + iCurrentMoney.ToString();
        RiderTrigger.bFinishBarrel = false;
        bLevelFail = bLevelComplete = false;

        fMilliSec = fSec = fMin = 0f;
        timerMin.text = timerSec.text = timerMilliSec.text = "00";
    }
    public void CheckStarConditions() {
        playerPrefsData.IncrementTotalMoney(iCurrentMoney);
        txtLevelMoney.text = "$ " + iCurrentMoney.ToString();
        txtCompleteMoney.text = txtTotalMoney.text = "$ " + playerPrefsData.GetTotalMoney().ToString();
        txtTotalMoneyGarage.text = playerPrefsData.GetTotalMoney().ToString();
        // Integer division: with iMaxCoinsPerLevel[0] = 30 at level 0, the step is 30*10*1/3 =
        // 100, so 250 money gives 2 stars. A step of 0 throws DivideByZeroException.
        iStarCount = Mathf.FloorToInt(iCurrentMoney / Mathf.FloorToInt(iMaxCoinsPerLevel[iCurrentLevel] * (10 * (iCurrentLevel + 1)) / 3));
        StarAnim.iStars = iStarCount;

        // The rating is saved only if it beats the stored one, and it is capped at 3 first.
        // StarAnim gets the uncapped value.
        if (playerPrefsData.GetLevelStarCount(iCurrentLevel) < iStarCount) {
            if (iStarCount > 3)
                iStarCount = 3;
            playerPrefsData.SetLevelStarCount(iCurrentLevel, iStarCount);
        }
        // Unlocks the next level only when this is the highest unlocked level and not the last one
        // (index 19).
        if (iCurrentLevel < 19 && iCurrentLevel >= playerPrefsData.GetUnlockedLevelCount())
            playerPrefsData.SetUnlockedLevelCount(iCurrentLevel + 1);
        bFinish = false;
        playerPrefsData.Save();
        TouchZone.bBreakCoroutine = true;
    }

    public void ActivatePopup(int popup) {
        popups[popup].SetActive(true);
    }
    public void InstantiateStarBlast(Vector3 starPos) {
        iStarCount++;
        Instantiate(StarParticle, starPos, Quaternion.identity);
    }
    public int GetCurrentMoney() { return iCurrentMoney; }
    public void IncrementCurrentMoney(int value) {
        iCurrentMoney += value;
        currentMoneyDisplay.text = "$ " + iCurrentMoney.ToString();
    }
    public int GetStarCount() { return iStarCount;  }
    public bool GetFinishStatus() { return bFinish;  }
    public void SetFinishStatus(bool value) { bFinish = value; }
}
