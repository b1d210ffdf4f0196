using System.Collections;
using System.Collections.Generic;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class PoliceAgent : MonoBehaviour
{
	private void Start()
	{
		NavMeshAgent navMeshAgent = base.GetComponent<NavMeshAgent>();
		navMeshAgent.destination = this.destination.position;
	}

	private void Update()
	{
		// Patrols along z. Passing destination's z heads back, and dropping below initialPoint's z
		// heads out again. This relies on destination having the larger z.
		if (base.transform.position.z >= this.destination.transform.position.z) {
			base.GetComponent<NavMeshAgent>().destination = this.initialPoint.transform.position;
			return;
		}
		if (base.transform.position.z <= this.initialPoint.transform.position.z) {
			base.GetComponent<NavMeshAgent>().destination = this.destination.transform.position;
		}
	}

	private IEnumerator waitDestroyBanner()
	{
		yield return new WaitForSeconds(4f);
		base.GetComponent<MapMarker>().enabled = true;
		yield break;
	}

	public Transform destination;

	public Transform initialPoint;

	private bool initialPosition;
}
