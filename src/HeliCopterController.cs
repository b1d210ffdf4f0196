/*
 * Makes an enemy helicopter shoot at the player's helicopter. Only while the player's current
 * vehicle is tagged HeliCopter and this enemy's health is above zero, it faces that vehicle when
 * within ShootDistance and fires one bullet from each BulletPos every 2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeliCopterController : MonoBehaviour
{
	private void Awake()
	{
	}

	private void BulletInstaniate()
	{
		if (GetComponent<EnemyHealthController>().healthValue <= 0f) {
			return;
		}
		foreach (GameObject spawnPoint in BulletPos) {
			Instantiate(EnemyBulletDefault, spawnPoint.transform.position, spawnPoint.transform.rotation);
		}
	}

	private void EnemyShoot()
	{
		BulletInstaniate();
	}

	private void Start()
	{
		if (player == null) {
			player = GameObject.Find("Main Player").transform;
		}
	}

	private void Update()
	{
		if (BuutonFunctionHandler.CarObject == null || !BuutonFunctionHandler.CarObject.transform.CompareTag("HeliCopter") || GetComponent<EnemyHealthController>().healthValue <= 0f) {
			return;
		}
		// This overwrites player with the vehicle, replacing the value set in Start.
		player = BuutonFunctionHandler.CarObject.transform;
		if (Vector3.Distance(transform.position, player.position) <= ShootDistance) {
			transform.LookAt(player);
			timer -= Time.deltaTime;
			if (timer <= 0f) {
				// The first volley comes after the initial 1.2-second timer runs out in range, and
				// later ones every 2 seconds. The timer pauses while out of range.
				timer = 2f;
				EnemyShoot();
			}
		}
	}

	public Transform player;

	public GameObject EnemyBulletDefault;

	public GameObject[] BulletPos;

	private bool lastBullet;

	public float ShootDistance = 36f;

	public float timer = 1.2f;
}
