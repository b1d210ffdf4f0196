/*
 * When a Player-tagged collider enters this trigger, it lowers GlobalGameHandler.damage_player by
 * 1 and plays a hit animation, at most once every 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyDemageToPlayer : MonoBehaviour
{
	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.CompareTag("Player") && punchDemageDoneOnce) {
			punchDemageDoneOnce = false;
			GlobalGameHandler.damage_player -= 1f;
			col.GetComponent<Animator>().Play("big_hit_to_head");
			StartCoroutine(WatiForSeconds());
		}
	}

	private IEnumerator WatiForSeconds()
	{
		yield return new WaitForSeconds(2f);
		punchDemageDoneOnce = true;
	}

	/// <summary>
	/// A hit clears this flag, and WatiForSeconds sets it again 2 seconds later, which makes it the
	/// cooldown gate.
	/// </summary>
	private bool punchDemageDoneOnce = true;
}
