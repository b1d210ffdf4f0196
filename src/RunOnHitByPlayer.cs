using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class RunOnHitByPlayer : MonoBehaviour
{
	private void Awake()
	{
		this.hoMoveScriptReference = GetComponent<hoMove>();
	}

	private void Start()
	{
		this.agent = GetComponent<NavMeshAgent>();
		this.agent.enabled = true;
		this.agent.destination = this.civillianDestination.transform.position;
	}

	private void Update()
	{
		Debug.Log("Distance = " + this.agent.remainingDistance);
		// Once the path is computed, within 2 units of the destination, the civilian is removed.
		if (!this.agent.pathPending && (double)this.agent.remainingDistance <= 2.0 && (double)this.agent.remainingDistance >= 0.0) {
			Destroy(base.gameObject);
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		// A kick stops the hoMove path and switches to running; Update then handles removal at the
		// destination.
		if (col.CompareTag("PlayerKick")) {
			this.hoMoveScriptReference.Stop();
			GetComponent<Animator>().Play("Run");
			GetComponent<RunOnHitByPlayer>().enabled = true;
		}
	}

	public GameObject civillianDestination;

	private NavMeshAgent agent;

	private hoMove hoMoveScriptReference;
}
