using UnityEngine;

public class RotationObject : MonoBehaviour {

    public bool xRotation;
    public bool yRotation;
    public bool zRotation;
    public float speed = 10;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Only the first enabled axis turns. speed is degrees per frame, so the turn rate follows
        // the frame rate.
        if(xRotation)
            transform.Rotate(speed, 0, 0);
        else if(yRotation)
            transform.Rotate(0, speed, 0);
        else if(zRotation)
            transform.Rotate(0, 0, speed);
    }
}
