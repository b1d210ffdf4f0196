/*
 * When a collider named bullet_hd hits while GlobalGameHandler.LevelTargetCount is 1, it slows
 * time to 0.3, stops the parent's animation and CharterScript, and hides the bullet. A coroutine
 * then finishes the sequence: it hides a child, re-enables the player's two cameras, sets
 * LevelSuccessFlag and destroys the parent.
 */
using UnityEngine;
using System.Collections;

public class CollisionController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnCollisionEnter(Collision col)
    {
        Debug.Log(col.collider.name);
        if (col.collider.name == "bullet_hd" && GlobalGameHandler.LevelTargetCount == 1)
        {
            Time.timeScale = 0.2f;
            StopAllCoroutines();

            transform.parent.gameObject.GetComponent<Animation>().Stop();
            transform.parent.gameObject.GetComponent<Animation>().wrapMode = WrapMode.Once;
            Debug.Log(col.collider.name);
            Time.timeScale = 0.2f;
            transform.parent.gameObject.GetComponent<CharterScript>().enabled = false;
            // Only the last timeScale set here, 0.3, stays in effect.
            Time.timeScale = 0.3f;
            col.collider.gameObject.SetActive(false);
            StartCoroutine(WaitForBullet());
        }

    }

    IEnumerator WaitForBullet()
    {
        // This runs before the first yield, so LevelTargetCount drops at once. Later hits then
        // fail the check that it equals 1.
        GlobalGameHandler.LevelTargetCount--;
        yield return new WaitForSeconds(1f);


        // The parent needs at least four children, and its fourth child needs a child of its own.
        this.transform.parent.GetChild(3).GetChild(0).gameObject.SetActive(false);
        // WaitForSeconds uses scaled time. At a timeScale of 0.3, this 8 s wait takes about 26.7 s
        // of real time.
        yield return new WaitForSeconds(8f);
        GameObject.Find("Player").transform.GetChild(0).GetChild(0).gameObject.GetComponent<Camera>().enabled = true;
        GameObject.Find("Player").transform.GetChild(0).GetChild(1).gameObject.GetComponent<Camera>().enabled = true;

        GlobalGameHandler.LevelSuccessFlag = true;
        Debug.Log("I m Here :s)))))");
        Destroy(this.transform.parent.gameObject);
    }

}
