// Stand-in for the third-party car controller (not its code): src/ only turns the controller off
// and hands the camera its car and the state of the move-camera button.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
}

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
    public bool isMovingCameraButtonPressed;
}
