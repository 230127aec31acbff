/*
 * Drives the menu screens by toggling panels: main menu, vehicle selection (together with
 * SelectVehicleManager), mode selection and level selection. Start seeds PlayerPrefs on first
 * launch. Choosing mode 2 opens level selection, where each level's lock icon reflects its
 * LevelNLocked key. Any other mode goes straight to level 1. Picking an unlocked level stores
 * levelSelected and loads scene 1, where GameLogic reads these values.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUIManager : MonoBehaviour {

    public GameObject mainMenu;
    public GameObject selectVehicle;
    public GameObject selectMode;
    public GameObject selectLevel;
    public GameObject selectControls;

    public GameObject carsGameObject;

    // Use this for initialization
    void Start () {
        this.mainMenu.gameObject.SetActive(true);

        // First launch: every level gets its time limit, and levels and cars after the first are locked.
        if (PlayerPrefs.GetFloat("Level1Time") == 0)
        {
            // GetFloat returns 0 for a missing key, which is why a zero Level1Time marks first
            // launch. All 15 levels get 120 seconds.
            for (int number = 1; number <= 15; number++)
            {
                PlayerPrefs.SetFloat("Level" + number + "Time", 120);
                PlayerPrefs.SetInt("Level" + number + "Locked", number == 1 ? 0 : 1);
                PlayerPrefs.SetInt("car" + number + "Locked", number == 1 ? 0 : 1);
            }
            PlayerPrefs.Save();
        }
	
	}
	
	// Update is called once per frame
	void Update () {

        // Escape opens the quit popup only while the main menu panel is active, so it does nothing
        // on the other screens.
        if(this.mainMenu.gameObject.activeInHierarchy)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                GameObject.Find("PopupManager").GetComponent<PopUpManager>().displayApplicationQuitPopup();
            }
        }
	}

    public void playPressed()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().hideCPIcon();
        this.mainMenu.gameObject.SetActive(false);
        this.selectVehicle.gameObject.SetActive(true);
        this.GetComponent<SelectVehicleManager>().enabled = true;
        // Fifteen PreviousArrowPressed calls rewind the vehicle index to 0 from any index up to
        // 15. Calls made at index 0 change nothing but still play the click sound.
        for (int counter = 0; counter <= 14;counter++)
        {
            this.GetComponent<SelectVehicleManager>().PreviousArrowPressed();
        }
    }

    public void RestorePurchasesPressed()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    }

    public void AppOfTheDayPressed()
    {

    }

    public void RateUsPressed()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showRateUs();
    }

    public void MoreGamesPressed() {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showMoreApps();

    }

    public void PrivacyPolicyPressed() {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().ShowPrivacyPolicy();

    }

    public void modeSelected(int modeNumber)
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        // GameLogic treats 1 as the untimed mode with no arrow and 2 as the timed mode, and only
        // mode 2 goes through level selection.
        PlayerPrefs.SetInt("modeSelected", modeNumber);
        PlayerPrefs.Save();

        if (modeNumber == 2)
        {
            this.selectMode.gameObject.SetActive(false);
            this.selectLevel.gameObject.SetActive(true);


            checkForLevelsLocking();

            GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();

        }
        else
        {
            PlayerPrefs.SetInt("levelSelected", 1);
            PlayerPrefs.Save();
            // Modes other than 2 always start at level 1.
            Application.LoadLevel(1);
        }

    }

    public void modeBackButtonPressed()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        this.selectMode.gameObject.SetActive(false);
        this.selectVehicle.gameObject.SetActive(true);
        // Reactivates the Cars object that SelectVehicleManager.NextButtonPressed deactivated on
        // the way forward.
        carsGameObject.SetActive(true);
        this.GetComponent<SelectVehicleManager>().enabled = true;
    }

    public void checkForLevelsLocking()
    {
        int levelNumber = 1;

        // Children must be named Level1, Level2 and so on in sibling order, because levelNumber
        // advances only on a match. A child out of sequence stops every later match. Lock icons
        // are only hidden here, never shown.
        foreach(Transform child in this.selectLevel.transform)
        {
            if(child.gameObject.name == "Level" + levelNumber)
            {
                foreach(Transform childchild in child)
                {
                    if(childchild.gameObject.name == "LockContainer")
                    {
                        if (PlayerPrefs.GetInt("Level" + levelNumber + "Locked")==0)
                        {
                            childchild.gameObject.SetActive(false);
                            PlayerPrefs.SetInt("Level" + levelNumber + "Locked", 0);
                            PlayerPrefs.Save();
                        }
                    }
                }
                levelNumber++;
            }
        }
    }

    public void levelSelected(int levelNumber)
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();


        // Only the value 1 counts as locked. A missing key reads 0 and is treated as unlocked.
        if(PlayerPrefs.GetInt("Level" + levelNumber + "Locked") == 1)
        {
            GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpHeadingText.text = "LOCKED";
            GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpMessageText.text = "This level is locked! Complete previous levels to unlock this level.";
            GameObject.Find("PopupManager").GetComponent<PopUpManager>().DisplayPopUp();
        }
        else
        {
            PlayerPrefs.SetInt("levelSelected", levelNumber);
            PlayerPrefs.Save();
            Application.LoadLevel(1);
        }
    }

    public void levelBackPressed()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        this.selectLevel.gameObject.SetActive(false);
        this.selectMode.gameObject.SetActive(true);
    }




}
