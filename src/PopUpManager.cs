/*
 * One persistent popup canvas, kept by the same single-instance pattern as MusicManager, serves
 * two layouts. One is an information message with an OK button, whose heading and message texts
 * callers fill in directly. The other is a quit confirmation with yes and no buttons. OKPressed
 * hides every button and the canvas, so the next call starts with no buttons shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour {
    public Image okButton;
    public GameObject popUpCanvas;
    public Text popUpHeadingText;
    public Text popUpMessageText;

    public Image appQuitYesButton;
    public Image appQuitNoButton;

    private static PopUpManager instance = null;

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
    }

    // Use this for initialization
    void Start () {
        DontDestroyOnLoad(this.gameObject);
        DontDestroyOnLoad(this.popUpCanvas);
        DontDestroyOnLoad(this.popUpHeadingText);
        DontDestroyOnLoad(this.popUpMessageText);
	}

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void DisplayPopUp()
    {
        // Only the OK button is switched on, and the yes and no buttons stay as they were. They
        // are hidden after OKPressed but not after KillPopUp.
        this.okButton.gameObject.SetActive(true);
        this.popUpCanvas.gameObject.SetActive(true);
    }

    public void KillPopUp()
    {
        this.popUpCanvas.gameObject.SetActive(false);
    }


    public void OKPressed()
    {

        appQuitNoButton.gameObject.SetActive(false);
        appQuitYesButton.gameObject.SetActive(false);
        this.okButton.gameObject.SetActive(false);
        this.popUpCanvas.gameObject.SetActive(false);
    }

    public void displayApplicationQuitPopup() {
        appQuitNoButton.gameObject.SetActive(true);
        appQuitYesButton.gameObject.SetActive(true);
        this.okButton.gameObject.SetActive(false);
        this.popUpHeadingText.text = "Alert";
        this.popUpMessageText.text = "Are you sure you want to quit this game?";
        this.popUpCanvas.gameObject.SetActive(true);
    }

    public void quiGame(){
        Application.Quit();
    }
}
