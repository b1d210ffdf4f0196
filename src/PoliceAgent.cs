/*
 * Patrols this NavMeshAgent back and forth along z between initialPoint and destination, turning
 * back after it passes either end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class PoliceAgent : MonoBehaviour
{
	private void Start()
	{
		GetComponent<NavMeshAgent>().destination = destination.position;
	}

	private void Update()
	{
		// Assumes destination has the larger z. For example, with ends at z 0 and 50, reaching 50
		// sends it back and reaching 0 sends it forward.
		if (transform.position.z >= destination.transform.position.z) {
			GetComponent<NavMeshAgent>().destination = initialPoint.transform.position;
			return;
		}
		if (transform.position.z <= initialPoint.transform.position.z) {
			GetComponent<NavMeshAgent>().destination = destination.transform.position;
		}
	}

	private IEnumerator waitDestroyBanner()
	{
		yield return new WaitForSeconds(4f);
		GetComponent<MapMarker>().enabled = true;
	}

	public Transform destination;

	public Transform initialPoint;

	private bool initialPosition;
}
