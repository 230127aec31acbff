using UnityEngine;

/// <summary>
/// Waits until scene 2 is fully streamed before loading it.
/// </summary>
public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Application.GetStreamProgressForLevel(2) == 1)
        {
            // Reset here because a pause may have left timeScale at 0.
            Time.timeScale = 1;
            Application.LoadLevel(2);
        }
	}
}
