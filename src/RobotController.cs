/*
 * Handles hits on the robot and fires its special attack. A hit from an object tagged EnemyKick or
 * bullet lowers GlobalGameHandler.damage_player by 1 and spawns sparks at the contact point. It
 * also plays a head-hit animation when that value is 15 or less. FireSpecialAttack plays Fire and
 * spawns specialAttack under firePosition one second later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Invector;
public class RobotController : MonoBehaviour {

    /// <summary>
    /// Static, so the 0.5-second hit lockout set here and cleared by waitForNextKickPower is shared
    /// by every instance.
    /// </summary>
    public static bool health;
    public GameObject specialAttack;
    public GameObject Sparks;

    public Transform firePosition;   

    // Use this for initialization
    void Start () {
        health = false;
    }
	
	// Update is called once per frame
	void Update () {

        
	}

    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.collider.transform.tag == "EnemyKick" || hit.collider.transform.tag == "bullet")
        {
            if (health == false)
            {
                if (GlobalGameHandler.damage_player <= 15)
                {
                    GetComponent<Animator>().Play("big_hit_to_head");
                }

                GlobalGameHandler.damage_player -= 1;
             
                health = true;
                Instantiate(Sparks, hit.point, Quaternion.identity);
                StartCoroutine(waitForNextKickPower());
            }
        }
       
    }

    IEnumerator waitForNextKickPower()
    {
        yield return new WaitForSeconds(0.5f);
        health = false;
    }

    public void FireSpecialAttack()
    {
        GetComponent<Animator>().Play("Fire");
        StartCoroutine(waitForSeconds());
    }

    IEnumerator waitForSeconds()
    {
        yield return new WaitForSeconds(1);
        Instantiate(this.specialAttack, firePosition);
    }
    
}
