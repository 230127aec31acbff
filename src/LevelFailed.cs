/*
 * Shows the time spent in the last race, as saved by GameLogic, and offers main menu, replay and
 * more-games buttons. Replay reloads scene 1 with the stored levelSelected, so the same level
 * restarts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.CrossPlatformInput.PlatformSpecific;


public class LevelFailed : MonoBehaviour {

    private int level;
    public Text timeSpentText;

    // Use this for initialization
    void Start () {


		GameObject.Find("MusicManager").GetComponent<AudioSource>().volume = 1f;
        this.level = PlayerPrefs.GetInt("levelSelected");
        // The stored float is rounded to whole seconds. For example, 119.6 shows as "Your Time:
        // 120".
        timeSpentText.text = "Your Time: " + Mathf.RoundToInt(PlayerPrefs.GetFloat("timeSpentInGame"));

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

        Application.LoadLevel(1);
    }
    public void moreGamesClicked() {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showMoreApps();
    }
}
