/*
 * Holds a police unit still for 15 seconds, then enables its NavMeshAgent, plays its AudioSource
 * and starts chasing. It chases the player's vehicle if BuutonFunctionHandler.CarObject is set,
 * and mainPlayer otherwise, offset by beforeDistanceStop. Its map marker turns on after 4 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class KillingPlayerByPolice : MonoBehaviour
{
	private void Start()
	{
		agent = GetComponent<NavMeshAgent>();
		StartCoroutine(policeWait());
		StartCoroutine(waitDestroyBanner());
	}

	private void Update()
	{
		// Until policeWait sets this flag the agent is never given a destination.
		if (policeActive) {
			if (BuutonFunctionHandler.CarObject != null) {
				// The offset is added in world space; for example, (0,0,-5) aims 5 units behind
				// the target on z.
				GetComponent<NavMeshAgent>().destination = BuutonFunctionHandler.CarObject.transform.position + beforeDistanceStop;
				return;
			}
			GetComponent<NavMeshAgent>().destination = mainPlayer.transform.position + beforeDistanceStop;
		}
	}

	private IEnumerator waitDestroyBanner()
	{
		yield return new WaitForSeconds(4f);
		GetComponent<MapMarker>().enabled = true;
	}

	private IEnumerator policeWait()
	{
		yield return new WaitForSeconds(15f);
		GetComponent<NavMeshAgent>().enabled = true;
		policeActive = true;
		GetComponent<AudioSource>().Play();
	}

	public Vector3 beforeDistanceStop;

	public Transform mainPlayer;

	private bool policeActive;

	private NavMeshAgent agent;
}
