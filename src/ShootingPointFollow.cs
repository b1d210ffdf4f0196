using UnityEngine;
using UnityEngine.UI;

public class ShootingPointFollow : MonoBehaviour
{
	private void Update()
	{
		// Closes the gap to the gun's z each frame, so the point follows the gun.
		base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z + (this.playerHoldingGun.transform.position.z - base.transform.position.z));
	}

	public Transform playerHoldingGun;

	private float addedValue;
}
