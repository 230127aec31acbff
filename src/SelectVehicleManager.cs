/*
 * Steps through vehicle previews with arrow buttons. count is the zero-based index of the one
 * active object in vehicles. Each move hides the old preview and shows the new one, hides the
 * arrow at either end, and checks the car's carNLocked key, numbered from 1, to show either the
 * locked text or the select button. NextButtonPressed saves count as vehicleSelected, which
 * GameLogic uses to index its car prefabs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class SelectVehicleManager : MonoBehaviour {

    public GameObject selectVehicle;
    public GameObject mainMenu;
    public GameObject selectMode;

    public GameObject[] vehicles;

    public Image nextArrow;
    public Image previousArrow;

    public int totalNumberOfCars;

    public GameObject lockedText;
    public GameObject selectButton;

    //Counter for the vehicles
    private int count;

	// Use this for initialization
	void Start () {

        // count starts at 0, so there is nothing before the first car.
        this.previousArrow.gameObject.SetActive(false);


        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void NextArrowPressed()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        // Trace with totalNumberOfCars 3: moving from 1 makes the index 2, which equals 3 - 1, so
        // the next arrow is hidden.
        if (this.count < totalNumberOfCars-1)
        {
            this.vehicles[this.count].gameObject.SetActive(false);
            this.count++;
            this.vehicles[this.count].gameObject.SetActive(true);
            this.previousArrow.gameObject.SetActive(true);
            if(this.count == totalNumberOfCars-1)
            {
                this.nextArrow.gameObject.SetActive(false);
            }

            // Index 0 is car1, matching the car1Locked to car15Locked keys written by
            // MainMenuUIManager and LevelCompleted.
            int carNumber = this.count + 1;

            if (PlayerPrefs.GetInt("car" + carNumber + "Locked") == 1)
            {
                this.lockedText.gameObject.SetActive(true);
                this.selectButton.gameObject.SetActive(false);
            }
            else
            {
                // A missing key reads 0, so a car with no stored key counts as unlocked and its
                // key is written as 0.
                PlayerPrefs.SetInt("car" + carNumber + "Locked", 0);
                PlayerPrefs.Save();
                this.lockedText.gameObject.SetActive(false);
                this.selectButton.gameObject.SetActive(true);
            }




         }


    }


    public void PreviousArrowPressed()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        if (this.count > 0)
        {
            this.vehicles[this.count].gameObject.SetActive(false);
            this.count--;
            this.vehicles[this.count].gameObject.SetActive(true);
            this.nextArrow.gameObject.SetActive(true);
            if (this.count == 0)
            {
                this.previousArrow.gameObject.SetActive(false);
            }

            int carNumber = this.count + 1;


            if (PlayerPrefs.GetInt("car" + carNumber + "Locked") == 1)
            {
                this.lockedText.gameObject.SetActive(true);
                this.selectButton.gameObject.SetActive(false);
            }
            else
            {
                PlayerPrefs.SetInt("car" + carNumber + "Locked", 0);
                PlayerPrefs.Save();
                this.lockedText.gameObject.SetActive(false);
                this.selectButton.gameObject.SetActive(true);
            }


        }


    }


    public void NextButtonPressed()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        PlayerPrefs.SetInt("vehicleSelected", this.count);
        PlayerPrefs.Save();
        this.selectVehicle.gameObject.SetActive(false);
        this.selectMode.gameObject.SetActive(true);


        // Hides the scene object named Cars. MainMenuUIManager.modeBackButtonPressed turns it back
        // on.
        GameObject.Find("Cars").gameObject.SetActive(false);
    }

    public void BackButtonPressed()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();

        this.selectVehicle.gameObject.SetActive(false);
        this.mainMenu.gameObject.SetActive(true);
    }


    public void unlockAllButtonPressed()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
    }
}
