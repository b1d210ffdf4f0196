/*
 * Respawns a star. When its first child is deactivated, it waits six seconds and reactivates the
 * child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StarController : MonoBehaviour
{

    bool isStar;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!transform.GetChild(0).gameObject.activeSelf && !isStar)
        {
            isStar = true;
            StartCoroutine(StarWait());

        }

    }


    IEnumerator StarWait()
    {
        yield return new WaitForSeconds(6);
        transform.GetChild(0).gameObject.SetActive(true);
        // Flips the sign of y, mirroring the star's height through zero; isStar allows one wait at
        // a time.
        transform.position = new Vector3(transform.position.x, -transform.position.y, transform.position.z);
        isStar = false;
       
    }
}
