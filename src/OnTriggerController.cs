/*
 * Handles trigger entries for race waypoints and the finish line. A trigger tagged WayPoint
 * reports the player to the Level2controller two parents up; any other trigger acts as the finish
 * on level index 1. A racing car reaching the finish stops and fails the level after two seconds.
 * The player reaching it after Level2controller.WayCount has hit 13 wins after a delay. Results
 * are signalled only through GlobalGameHandler flags.
 */
using UnityEngine;
using System.Collections;

public class OnTriggerController : MonoBehaviour {
    private bool isok;
    public GameObject[] fireworks;
	// Use this for initialization
	void Start () {

        foreach (GameObject obj in fireworks)
        {
            obj.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        Debug.Log("countttttt " + Level2controller.WayCount);
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (this.transform.CompareTag("WayPoint"))
        {
            if (col.gameObject.CompareTag("Player"))
            {
                // Needs Level2controller on the grandparent; transform.parent.parent throws if the
                // hierarchy is shallower than two levels.
                this.transform.parent.parent.gameObject.GetComponent<Level2controller>().Level2Fun();

            }
        }
        else if (GlobalGameHandler.LevelNo == 1)
        {
            if (col.gameObject.CompareTag("RacingCar"))
            {
                // Stops the car with zero speed, disables its race logic and plays idle2 before
                // the fail delay.
                col.gameObject.GetComponent<hoMove>().ChangeSpeed(0.0f);
                col.gameObject.GetComponent<RaceController>().enabled = false;
                col.gameObject.GetComponent<Animation>().CrossFade("idle2");
                StartCoroutine(waitForLevelFail());
				Debug.Log ("Dog Race");
            }
			else if (col.gameObject.CompareTag("Player"))
            {
                // At least 13 waypoints must have been passed before the finish counts; a player
                // who arrives sooner gets no reaction.
                if (Level2controller.WayCount >= 13)
                {
                    foreach (GameObject obj in fireworks)
                    {
                        obj.SetActive(true);
                    }

                    StartCoroutine(waitForLevelSuccess());
                    // Hides the gameplay UI held by the camera's GamPlayController while the win
                    // delay runs.
                    GameObject.FindWithTag("MainCamera").GetComponent<GamPlayController>().GamePlay.SetActive(false);
                    col.gameObject.GetComponent<Animation>().Play("idle");
                }
            }
        }
    }

    IEnumerator waitForLevelSuccess()
    {
        // Waits 5 seconds on level index 1 and 2 seconds otherwise before raising
        // LevelSuccessFlag.
        if (GlobalGameHandler.LevelNo == 1)
        {
            yield return new WaitForSeconds(5.0f);
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else
        {
            yield return new WaitForSeconds(2.0f);
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");
        }
    }


    IEnumerator waitForLevelFail()
    {
        yield return new WaitForSeconds(2.0f);
        GlobalGameHandler.LevelOverFlag = true;
    }

}
