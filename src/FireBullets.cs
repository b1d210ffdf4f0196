/*
 * When the fire button is pressed, it plays the target's shoot animation and spawns playerBullet
 * at spawnPoint.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireBullets : MonoBehaviour
{
	public void OnFireButtonDown()
	{
		PlayerManager.Target.GetComponent<Animator>().Play("shoot");
		GameObject bulletObject = Instantiate(playerBullet, spawnPoint.transform);
		// Detaching the bullet lets it move on its own instead of following the spawn point.
		bulletObject.transform.parent = null;
	}

	public GameObject playerBullet;

	public GameObject spawnPoint;
}
