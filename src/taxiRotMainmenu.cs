using UnityEngine;

public class taxiRotMainmenu : MonoBehaviour {

    public Vector3 angle;
    public float speed = 50;

	// Update is called once per frame
	void Update () 
    {
        // Turns speed × angle degrees per second, independent of frame rate.
        transform.Rotate(speed * angle * Time.deltaTime);
	}
}
