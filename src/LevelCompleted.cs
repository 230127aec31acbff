/*
 * On entering, unlocks the level and the car numbered one past levelSelected in PlayerPrefs,
 * reports both on screen and shows interstitials. Its buttons go to the main menu (scene 0),
 * replay the same level, or store the next level number and load scene 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;


public class LevelCompleted : MonoBehaviour {


    public Text achievementsUnlockedText_1;

    public Text achievementsUnlockedText_2;

    private int levelCleared;


    // Use this for initialization
    void Start () {


		GameObject.Find("MusicManager").GetComponent<AudioSource>().volume = 1f;
        this.levelCleared = PlayerPrefs.GetInt("levelSelected");
        // Level numbers start at 1, so clearing level 3 writes Level4Locked and car4Locked as 0.
        // Clearing level 15 writes keys numbered 16.
        int levelNo = levelCleared + 1;

        PlayerPrefs.SetInt("Level" + levelNo + "Locked", 0);
        PlayerPrefs.Save();
        achievementsUnlockedText_1.text = "Level " + (levelCleared + 1) + " Unlocked";

        PlayerPrefs.SetInt("car" + levelNo + "Locked", 0);
        PlayerPrefs.Save();
        achievementsUnlockedText_2.text = "Car " + (levelCleared + 1) + " Unlocked";


        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();

    }

    public void mainMenuClicked() {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();
        Application.LoadLevel(0);
    }

    public void replayClicked() {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        // levelSelected is left unchanged, so scene 1 rebuilds the same level.
        Application.LoadLevel(1);
    }

    public void nextMissionClicked() {

        levelCleared++;
        // The cap keeps levelSelected within 1 to 15, so from level 15 the next mission replays
        // level 15.
        if (levelCleared >15 ) {
            levelCleared = 15;
        }
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        PlayerPrefs.SetInt("levelSelected", levelCleared);
        PlayerPrefs.Save();
        Application.LoadLevel(1);
    }

    public void moreGamesClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showMoreApps();
    }

}
