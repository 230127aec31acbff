/*
 * Handles in-race pausing and cycling of the view. A currentCameraPosition of 1 means the main RCC
 * camera, and positions 2 to 5 switch on the car child named camera_N under Cameras_Views. Pausing
 * freezes the game by setting Time.timeScale to 0. Resume, replay and main menu each set it back
 * to 1, because the value carries over into a newly loaded scene.
 */
using UnityEngine;

public class MainGameUIManager : MonoBehaviour {


    GameObject mainCar;
    public Camera mainRCCCamera;
    public GameObject pauseCanvas;

    /// <summary>
    /// Starts at 1, the main camera, and ranges from 1 to 5.
    /// </summary>
    private int currentCameraPosition;

	// Use this for initialization
	void Start () {
        currentCameraPosition = 1;
        if (FindObjectOfType<RCCCarControllerV2>())
        {
            mainCar = FindObjectOfType<RCCCarControllerV2>().gameObject;
        }
    }

    
	
	// Update is called once per frame
	void Update () {

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            this.pauseClicked();
        }
	}

    public void cameraIconPressed()
    {
        // The press only affects the main camera and is ignored in the car-mounted views.
        if(this.currentCameraPosition == 1)
        {
            Camera.main.GetComponent<RCCCarCamera>().isMovingCameraButtonPressed = true;
        }
    }


    public void cameraIconRemoved()
    {
        if (this.currentCameraPosition == 1)
        {

            Camera.main.GetComponent<RCCCarCamera>().isMovingCameraButtonPressed = false;
        }
    }


    public void changeCameraClicked()
    {

        if (FindObjectOfType<RCCCarControllerV2>())
        {
            mainCar = FindObjectOfType<RCCCarControllerV2>().gameObject;
        }

        // Must run before currentCameraPosition changes, because enableDisableCamera finds the
        // view to switch off by the current number. Trace: at 2, camera_2 goes off and camera_3
        // comes on. At 5, camera_5 goes off, the position wraps to 1 and the main camera comes
        // back.
        this.enableDisableCamera(false);
        if(this.mainRCCCamera.gameObject.activeInHierarchy)
        {
            this.mainRCCCamera.gameObject.SetActive(false);
        }

        if(this.currentCameraPosition < 5)
        {
            this.currentCameraPosition++;
            this.enableDisableCamera(true);
            

        }
        else
        {
            this.currentCameraPosition = 1;
            this.mainRCCCamera.gameObject.SetActive(true);
        }

    }

    private void enableDisableCamera(bool enableCamera)
    {
        // mainCar is null if no RCCCarControllerV2 existed at Start or at the click, and this loop
        // then throws.
        foreach (Transform child in mainCar.transform)
        {
            if (child.gameObject.name == "Cameras_Views")
            {
                foreach (Transform cameraView in child)
                {
                    if (cameraView.gameObject.name == "camera_" + this.currentCameraPosition)
                    {
                        if (enableCamera==true)
                        {
                            cameraView.gameObject.SetActive(true);
                           
                        }
                        else
                        {
                            cameraView.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }

    public void pauseClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        this.pauseCanvas.gameObject.SetActive(true);
        Time.timeScale = 0;
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }

    public void resumeClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        this.pauseCanvas.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    public void replayClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

        Time.timeScale = 1;
        Application.LoadLevel(1);
    }

    public void mainMenuClicked()
    {

		GameObject.Find("MusicManager").GetComponent<AudioSource>().volume = 1f;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();

        Time.timeScale = 1;
        Application.LoadLevel(0);

    }

}
