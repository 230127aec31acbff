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
        this.myBucksIndicator.text = string.Empty + myBucks;
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Shows the reward message and refreshes the display; the stored cash is only read here.
    /// </summary>
    public void userCompletedChartboostVideo() {
        GameObject.Find("PopUpManager").GetComponent<PopUpManager>().DisplayPopUp();
        GameObject.Find("PopUpManager").GetComponent<PopUpManager>().popUpHeadingText.text = "Congratulations";
        GameObject.Find("PopUpManager").GetComponent<PopUpManager>().popUpMessageText.text = "You have earned 100 bucks";

        updateMyBucks();
    }

    public void updateMyBucks() {
        int myBucks = PlayerPrefs.GetInt("CurrentCash");
        this.myBucksIndicator.text = string.Empty + myBucks;
    }

}
