/*
 * Runs this NavMeshAgent to civilliaDestination with the Run animation, and destroys the object
 * once it comes within 3 units on x of that point, except on level 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class CivilianRunToDestination : MonoBehaviour
{
	private void Start()
	{
		civillian = GetComponent<NavMeshAgent>();
		civillian.destination = civilliaDestination.position;
		GetComponent<Animator>().Play("Run");
	}

	private void Update()
	{
		// Only x is compared: with destination x 10, removal happens once x is 13 or less.
		if (GlobalGameHandler.LevelNo != 3 && civillian.transform.position.x <= civilliaDestination.transform.position.x + 3f) {
			Destroy(gameObject);
		}
	}

	public Transform civilliaDestination;

	private NavMeshAgent civillian;
}
