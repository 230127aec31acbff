using UnityEngine;

using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Shows the CurrentCash value stored in PlayerPrefs.
/// </summary>
public class Store : MonoBehaviour {
    public Text myBucksIndicator;

    private void Start() {
        int myBucks = PlayerPrefs.GetInt("CurrentCash");
        this.myBucksIndicator.text = myBucks.ToString();
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Shows the reward message, adds the 100 bucks to the stored cash and refreshes the display.
    /// </summary>
    public void userCompletedChartboostVideo() {
        GameObject.Find("PopupManager").GetComponent<PopUpManager>().DisplayPopUp();
        GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpHeadingText.text = "Congratulations";
        GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpMessageText.text = "You have earned 100 bucks";

        PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") + 100);
        updateMyBucks();
    }

    public void updateMyBucks() {
        int myBucks = PlayerPrefs.GetInt("CurrentCash");
        this.myBucksIndicator.text = myBucks.ToString();
    }

}
