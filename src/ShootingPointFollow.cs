using UnityEngine;
using UnityEngine.UI;

public class ShootingPointFollow : MonoBehaviour
{
	private void Update()
	{
		// Closes the gap to the gun's z each frame, so the point follows the gun.
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + (playerHoldingGun.transform.position.z - transform.position.z));
	}

	public Transform playerHoldingGun;

	private float addedValue;
}
