/*
 * Sends a civilian along a NavMesh path to civillianDestination and destroys it on arrival. When a
 * PlayerKick collider enters its trigger, it stops the hoMove movement and plays Run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class RunOnHitByPlayer : MonoBehaviour
{
	private void Awake()
	{
		// Awake caches hoMove so OnTriggerEnter can stop it.
		hoMoveScriptReference = GetComponent<hoMove>();
	}

	private void Start()
	{
		agent = GetComponent<NavMeshAgent>();
		agent.enabled = true;
		agent.destination = civillianDestination.transform.position;
	}

	private void Update()
	{
		Debug.Log("Distance = " + agent.remainingDistance);
		// Once the path is computed, within 2 units of the destination, the civilian is removed.
		if (!agent.pathPending && agent.remainingDistance <= 2f && agent.remainingDistance >= 0f) {
			Destroy(gameObject);
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag("PlayerKick")) {
			hoMoveScriptReference.Stop();
			GetComponent<Animator>().Play("Run");
			// If this script was disabled, enabling it lets Start set the path and Update begin
			// checking arrival.
			GetComponent<RunOnHitByPlayer>().enabled = true;
		}
	}

	public GameObject civillianDestination;

	private NavMeshAgent agent;

	private hoMove hoMoveScriptReference;
}
