/*
 * When a PlayerKick-tagged object hits this enemy, it lowers the enemy's health through
 * EnemyHealthController and plays a hit animation. A kick costs 35 on level 0 and 25 otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HitPoliceByPlayer : MonoBehaviour
{
	private IEnumerator waitForNextKickPower()
	{
		yield return new WaitForSeconds(2f);
		// After 2 seconds physics resumes and the next kick can land. At 25 per kick, four kicks
		// take health from 100 to 0; at 35, three kicks do.
		GetComponent<Rigidbody>().isKinematic = false;
		isKicked = false;
	}

	private void OnCollisionEnter(Collision hit)
	{
		// The isKicked flag blocks repeat kicks: the target stays kinematic and immune for 2
		// seconds.
		if (hit.transform.tag == "PlayerKick" && !isKicked) {
			if (GlobalGameHandler.LevelNo == 0) {
				transform.GetComponent<EnemyHealthController>().healthValue -= 35f;
			} else {
				transform.GetComponent<EnemyHealthController>().healthValue -= 25f;
			}
			GetComponent<Animator>().Play("big_hit_to_head");
			isKicked = true;
			GetComponent<Rigidbody>().isKinematic = true;
			StartCoroutine(waitForNextKickPower());
		}
	}

	private bool NextKick;

	private bool isKicked;
}
