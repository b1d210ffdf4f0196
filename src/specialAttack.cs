/*
 * Moves a projectile forward by speed each frame and destroys it after 5 seconds. On hitting an
 * Enemy it lowers that enemy's health and plays a hit animation: 30 damage for player 1 when
 * isSpecialAttackNinja is false, and 90 otherwise. With playerNo 0 it is destroyed on any
 * collision.
 */
using UnityEngine;
using UnityEngine.UI;

public class specialAttack : MonoBehaviour
{
	private void Start()
	{
		Destroy(gameObject, 5f);
	}

	private void Update()
	{
		// Translate uses local space and isn't scaled by time, so speed is units per frame.
		gameObject.transform.Translate(Vector3.forward * speed);
	}

	private void OnCollisionEnter(Collision col)
	{
		Debug.Log("I m in collider Bat");
		if (col.collider.CompareTag("Enemy")) {
			if (!GlobalGameHandler.isSpecialAttackNinja && GlobalGameHandler.playerNo == 1) {
				GlobalGameHandler.isAttackedDoneOnce = true;
				col.gameObject.GetComponent<EnemyHealthController>().healthValue -= 30f;
				GlobalGameHandler.isSpecialAttackNinja = false;
				col.gameObject.GetComponent<Animator>().Play("big_hit_to_head");
				return;
			}
			col.gameObject.GetComponent<EnemyHealthController>().healthValue -= 90f;
			col.gameObject.GetComponent<Animator>().Play("big_hit_to_head");
		}
		if (GlobalGameHandler.playerNo == 0) {
			Destroy(gameObject);
		}
	}

	public float speed;
}
