/*
 * Hides all follow-up parking markers at start. When an object tagged Player enters the trigger,
 * it hides this marker, moves the player to the marker's first child, and shows the next marker
 * chosen by GlobalGameHandler.PizzaNo.
 */
using UnityEngine;

public class BikeDetection : MonoBehaviour
{

    public GameObject[] nextParking;

    // Use this for initialization
    void Start()
    {
        foreach (GameObject go in nextParking)
        {
            go.SetActive(false);
        }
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
            GetComponent<SphereCollider>().enabled = false;
            // The first child marks where the player is placed, so this object needs at least one
            // child.
            col.gameObject.transform.position = transform.GetChild(0).transform.position;
            // Only a player object named exactly "Moto" triggers the robot transformation on the
            // main camera's PlayerManager.
            if (col.gameObject.name == "Moto")
                GameObject.FindWithTag("MainCamera").GetComponent<PlayerManager>().RobotTransformation();
            GetComponent<MapMarker>().enabled = false;
            // PizzaNo must be a valid index into nextParking.
            nextParking[GlobalGameHandler.PizzaNo].SetActive(true);
            Debug.Log("Bike Detect");


        }
    }
}
