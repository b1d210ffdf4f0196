/*
 * Acts as a one-time delivery point: when a Player-tagged object enters, it hides its mesh,
 * disables its collider and map marker, moves the player to its first child and raises
 * GlobalGameHandler.LevelSuccessFlag.
 */
using UnityEngine;

public class PizzaReceiver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
       
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            GetComponent<MeshRenderer>().enabled = false;
            GetComponent<SphereCollider>().enabled=false;
            // Child 0 marks where the player is placed; GetChild throws when this object has no
            // child.
            col.gameObject.transform.position = this.transform.GetChild(0).transform.position;
            this.GetComponent<MapMarker>().enabled = false;
			GlobalGameHandler.LevelSuccessFlag = true;
			Debug.Log("Bike Detect");
        }
    }
}
