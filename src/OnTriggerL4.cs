/*
 * Tracks whether a collider is inside this trigger: isTrigger is set on every physics step a
 * collider stays inside and cleared when a collider leaves.
 */
using UnityEngine;
using System.Collections;

public class OnTriggerL4 : MonoBehaviour {
    private bool isHit;
    public bool isTrigger;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    void OnTriggerEnter(Collider col)
    {
    }

    void OnTriggerStay(Collider col)
    {

        // OnTriggerStay runs on each physics step, so after one of several colliders exits, the
        // next step sets this back to true.
        isTrigger = true;
    }



     void OnTriggerExit(Collider col)
    {
        isTrigger = false;
    }
    IEnumerator waitForWash()
    {
        yield return new WaitForSeconds(8.0f);
    }
}
