/*
 * Each frame it steers this NavMeshAgent toward PlayerManager.Target and turns the object to face
 * the target on the horizontal plane.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class FindPlayer : MonoBehaviour
{
	private void Start()
	{
		agent = GetComponent<NavMeshAgent>();
		agent.destination = PlayerManager.Target.transform.position;
	}

	private void Update()
	{
		agent.destination = PlayerManager.Target.transform.position;
		deltaPos = PlayerManager.Target.transform.position - transform.position;
		// Zeroing y keeps the turn about the vertical axis, so height differences don't tilt the
		// object.
		deltaPos = new Vector3(deltaPos.x, 0f, deltaPos.z);
		Quaternion targetRotation = Quaternion.LookRotation(deltaPos, transform.up);
		// Slerp by deltaTime*8 eases the turn: at 60 fps each frame covers about 13% of the
		// remaining angle.
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 8f);
	}

	private Vector3 deltaPos;

	private NavMeshAgent agent;
}
