using System.Collections;
using System.Collections.Generic;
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
		try {
			// Allows one punch within 2.2 units, then waits 3 s. The first punch is also delayed 3
			// s from Start.
			if (base.GetComponent<NavMeshAgent>().remainingDistance <= 2.2 && this.isPunching) {
				base.GetComponent<Animator>().Play("Punch");
				this.isPunching = false;
				StartCoroutine(WatiForPunching());
			}
		}
		catch {
		}
		base.GetComponent<NavMeshAgent>().destination = PlayerManager.Target.transform.position;
		this.deltaPos = PlayerManager.Target.transform.position - base.transform.position;
		// Flattened to y = 0 so the turn toward the target stays horizontal.
		this.deltaPos = new Vector3(this.deltaPos.x, 0f, this.deltaPos.z);
		Quaternion targetRotation = Quaternion.LookRotation(this.deltaPos, base.transform.up);
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, targetRotation, Time.deltaTime * 8f);
	}

	private IEnumerator WatiForPunching()
	{
		yield return new WaitForSeconds(3f);
		this.isPunching = true;
		yield break;
	}

	private Vector3 deltaPos;

	private bool isPunching;
}
