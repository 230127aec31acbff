/*
 * Builds a race from values stored in PlayerPrefs. It spawns the chosen car prefab, activates the
 * Level_n object that matches levelSelected, moves the car to its SpawnPoint, aims the car's arrow
 * at the first checkpoint and hides the rest. A chain of coroutines then shows four start
 * indicators a second apart and starts the timer. In mode 2, Update counts the level's time limit
 * down to zero. At zero it disables the car, waits two seconds, saves the time spent and loads
 * scene 4. In mode 1 the timer, the arrow and the level object are hidden.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameLogic : MonoBehaviour {


    /// <summary>
    /// Needs at least four entries, matched by index with levelStartIndicatorClip, because the
    /// start sequence shows indexes 0 to 3.
    /// </summary>
    public Image[] levelStartIndicator;

    public AudioClip[] levelStartIndicatorClip;

    /// <summary>
    /// Index of the next start indicator to show. showLevelStartIndicators advances it, and
    /// finallyStartLevel reads it when it has reached 4.
    /// </summary>
    private int currentLevelStartIndicator;

    public GameObject[] carsPrefabs;


    private float timeSpentInGame;
    public GameObject timerContainer;


    private int levelSelected;
    /// <summary>
    /// Seconds left, loaded from the per-level limit that MainMenuUIManager sets to 120 on first
    /// launch.
    /// </summary>
    private float timer;
    public Text text_timer;
    private bool istimerStarted;

	// Use this for initialization
	void Start () {

		GameObject.Find("MusicManager").GetComponent<AudioSource>().volume = 0.42f;
        this.levelSelected = PlayerPrefs.GetInt("levelSelected");
        
        if (PlayerPrefs.GetInt("modeSelected")==1) {
            this.text_timer.gameObject.SetActive(false);
            this.timerContainer.gameObject.SetActive(false);
        }


        this.timer = PlayerPrefs.GetFloat("Level" + this.levelSelected + "Time");
        // Formats whole minutes and seconds. For example, 75.5 gives "01" and "15" and shows as
        // 01:15, and 120 shows as 02:00.
        string minutes = Mathf.Abs(Mathf.Floor(this.timer / 60)).ToString("00");
        string seconds = Mathf.Abs(Mathf.Floor(this.timer % 60)).ToString("00");
        string timeString = minutes + ":" + seconds;
        this.text_timer.text = timeString;


        this.currentLevelStartIndicator = 0;
        StartCoroutine(this.showLevelStartIndicators());

        GameObject levels = GameObject.Find("Levels");

        GameObject spawnPoint = null;


        int vehicleNumber = PlayerPrefs.GetInt("vehicleSelected");
        // vehicleSelected is the zero-based index saved by SelectVehicleManager, so it maps
        // directly into carsPrefabs.
        GameObject car = Instantiate(carsPrefabs[vehicleNumber]) as GameObject;

        Camera.main.GetComponent<RCCCarCamera>().playerCar = car.transform;


        foreach (Transform level in levels.transform)
        {
            if(level.gameObject.name == "Level_" + levelSelected)
            {
                level.gameObject.SetActive(true);

                foreach (Transform child in level)
                {
                    if(child.gameObject.name == "SpawnPoint")
                    {
                        spawnPoint = child.gameObject;
                    }
                }
                // Mode 1 turns the level back off only after its SpawnPoint has been found, so the
                // spawn position below still comes from it.
                if (PlayerPrefs.GetInt("modeSelected") == 1)
                {
                    level.gameObject.SetActive(false);
                }
                int count = 0;
                foreach (Transform child in level)
                {
                    if (child.gameObject.name == "Checkpoints")
                    {
                        foreach (Transform childChild in child)
                        {
                            // Only the first child of Checkpoints stays active as the arrow's
                            // target. Each later one is deactivated here and is switched on again
                            // by Checkpoint.OnTriggerExit as the car passes through.
                            if (count == 0)
                            {
                                count++;
                                foreach (Transform childcar in car.transform)
                                {
                                    if (childcar.gameObject.name == "arrow_pointer")
                                    {
                                        if (PlayerPrefs.GetInt("modeSelected") == 1)
                                        {
                                            childcar.gameObject.SetActive(false);
                                        }
                                        else
                                        {
                                            childcar.gameObject.GetComponent<LookAtTargetController>().Target = childChild;
                                        }
                                        
                                    }
                                }
                            }
                            else
                            {
                                childChild.gameObject.SetActive(false);
                            }
                            
                        }
                    }
                }
                
            }
        }
        // If the chosen level has no child named SpawnPoint, spawnPoint is still null here and
        // this line throws.
        car.transform.position = spawnPoint.transform.position;
        car.transform.rotation = spawnPoint.transform.rotation;
    }

    IEnumerator showLevelStartIndicators()
    {
        yield return new WaitForSeconds(1f);
        // Each run waits a second, hides the previous indicator, then shows the current one and
        // plays its clip. After index 3 the counter reaches 4, and finallyStartLevel hides that
        // last indicator a second later.
        if(currentLevelStartIndicator != 0)
        {
            levelStartIndicator[currentLevelStartIndicator - 1].gameObject.SetActive(false);
        }
        levelStartIndicator[currentLevelStartIndicator].gameObject.SetActive(true);
        this.gameObject.GetComponent<AudioSource>().clip = levelStartIndicatorClip[currentLevelStartIndicator];
        this.gameObject.GetComponent<AudioSource>().Play();

        currentLevelStartIndicator++;

        if (currentLevelStartIndicator == 4)
        {
            StartCoroutine(finallyStartLevel());
        }
        else
        {
            StartCoroutine(showLevelStartIndicators());
        }
    }

    IEnumerator finallyStartLevel()
    {
        yield return new WaitForSeconds(1f);
        levelStartIndicator[currentLevelStartIndicator -1].gameObject.SetActive(false);
        // Update counts down only once this is set, so the race clock starts when the fourth
        // indicator disappears.
        this.istimerStarted = true;

    }

	// Update is called once per frame
	void Update () {

        if (this.istimerStarted && PlayerPrefs.GetInt("modeSelected") == 2)
        {
            // Held at zero, so the display ends at 00:00.
            this.timer = Mathf.Max(this.timer - Time.deltaTime, 0);
            // Accumulated apart from timer so the elapsed time can be saved in levelEnded.
            // LevelFailed reads it back as timeSpentInGame.
            this.timeSpentInGame += Time.deltaTime;
            string minutes = Mathf.Abs(Mathf.Floor(this.timer / 60)).ToString("00");
            string seconds = Mathf.Abs(Mathf.Floor(this.timer % 60)).ToString("00");
            string timeString = minutes + ":" + seconds;
            this.text_timer.text = timeString;

            // Stopping the timer starts levelEnded only once.
            if (this.timer <= 0)
            {
                this.istimerStarted = false;
                FindObjectOfType<RCCCarControllerV2>().enabled = false;
                StartCoroutine(this.levelEnded());
            }

        }

	
	}


    IEnumerator levelEnded()
    {
        yield return new WaitForSeconds(2f);
        PlayerPrefs.SetFloat("timeSpentInGame", this.timeSpentInGame);
        Application.LoadLevel(4);
         
    }





}
