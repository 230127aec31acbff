using UnityEngine;

/// <summary>
/// Turns its object each frame to face Target, so the car's arrow points at the gate to drive to.
/// </summary>
public class LookAtTargetController : MonoBehaviour {

    public Transform Target;

	// Update is called once per frame
	void Update () {

        if (this.Target)
        {
            this.transform.LookAt(this.Target);
        }
	}
}
