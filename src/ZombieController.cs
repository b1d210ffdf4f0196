/*
 * Chases PlayerManager.Target with the NavMeshAgent while turning to face it on the horizontal
 * plane. It plays Punch within 2.2 units of remaining path, at most once every 3 seconds. The
 * first punch can come no sooner than 3 seconds after start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class ZombieController : MonoBehaviour
{
	private void Start()
	{
		StartCoroutine(WatiForPunching());
	}

	private void Update()
	{
		// Errors here are swallowed so the chase steps below still run every frame.
		try {
			if (GetComponent<NavMeshAgent>().remainingDistance <= 2.2 && isPunching) {
				GetComponent<Animator>().Play("Punch");
				// Clearing the flag and restarting the coroutine gives the 3-second gap between
				// punches.
				isPunching = false;
				StartCoroutine(WatiForPunching());
			}
		}
		catch {
		}
		GetComponent<NavMeshAgent>().destination = PlayerManager.Target.transform.position;
		deltaPos = PlayerManager.Target.transform.position - transform.position;
		deltaPos = new Vector3(deltaPos.x, 0f, deltaPos.z);
		Quaternion targetRotation = Quaternion.LookRotation(deltaPos, transform.up);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 8f);
	}

	private IEnumerator WatiForPunching()
	{
		yield return new WaitForSeconds(3f);
		isPunching = true;
	}

	private Vector3 deltaPos;

	private bool isPunching;
}
