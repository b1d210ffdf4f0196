using UnityEngine;
using UnityEngine.UI;

public class ShootingPointFollow : MonoBehaviour
{
	private void Update()
	{
		// Pushes z further from the gun by the current gap each frame; a gap of 1 moves it 1.
		base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z + (base.transform.position.z - this.playerHoldingGun.transform.position.z));
	}

	public Transform playerHoldingGun;

	private float addedValue;
}
