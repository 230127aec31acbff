using UnityEngine;

/// <summary>
/// Spins its object by 0.5 degrees about Y each frame.
/// </summary>
public class Rotator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        this.transform.Rotate(0, 0.5f, 0);
	}
}
