using UnityEngine;

/// <summary>
/// Menu camera. Main_Menu sets distance (531 on the menu, 310 in the shop); each frame the camera
/// keeps that far back from target, the menu taxi, along the way it faces.
/// </summary>
public class MMCarCam : MonoBehaviour {
    public Transform target;
    public float distance;

    void LateUpdate() {
        transform.position = target.position - transform.forward * distance;
    }
}
