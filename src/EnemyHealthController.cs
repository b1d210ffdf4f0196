/*
 * Tracks an enemy's health from 100 down, draws it on the health Image, and runs the death
 * sequence once when it reaches zero. Other scripts lower healthValue directly. Update notices the
 * drop, retags the object Dead, strips its path movement and marker, and decrements the level's
 * remaining target count. A coroutine then hides the health bar and sets LevelSuccessFlag when no
 * targets remain. Helicopters also fall under gravity while rotating and show fire effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealthController : MonoBehaviour
{
	private void Start()
	{
		foreach (GameObject fireObject in fire) {
			fireObject.SetActive(false);
		}
		healthValue = 100f;
	}

	private void Update()
	{
		// Health 100 fills 1.0 and 35 fills 0.35.
		health.fillAmount = healthValue * 0.01f;
		// isHealthZero makes this block run once, so LevelTargetCount drops by exactly one per
		// enemy even if health keeps falling.
		if (healthValue <= 0f && !isHealthZero) {
			transform.tag = "Dead";
			if (IsHeli) {
				GetComponent<RotationObject>().enabled = true;
				GetComponent<Rigidbody>().useGravity = true;
				// Heli objects need at least three fire entries: two are used now, and fire[2] is
				// used in waitfoRotate.
				fire[0].SetActive(true);
				fire[1].SetActive(true);
				StartCoroutine(waitfoRotate());
			}
			// Exceptions are swallowed, so an enemy lacking MapMarker or hoMove still reaches the
			// count decrement below.
			try {
				Destroy(GetComponent<MapMarker>());
				GetComponent<hoMove>().enabled = false;
				GetComponent<hoMove>().Stop();
				Destroy(GetComponent<hoMove>());
			}
			catch {
			}
			GlobalGameHandler.LevelTargetCount -= 1;
			isHealthZero = true;
			StartCoroutine(waitforLevel());
		}
	}

	private IEnumerator waitfoRotate()
	{
		yield return new WaitForSeconds(5f);
		fire[2].SetActive(true);
		yield return new WaitForSeconds(8f);
		fire[0].SetActive(false);
		fire[1].SetActive(false);
	}

	public void OnFire()
	{
	}

	private IEnumerator waitforLevel()
	{
		yield return new WaitForSeconds(2f);
		try {
			health.gameObject.transform.parent.gameObject.SetActive(false);
		}
		catch {
		}
		yield return new WaitForSeconds(5f);
		try {
			if (GetComponent<RotationObject>() != null) {
				GetComponent<RotationObject>().enabled = false;
			}
		}
		catch {
		}
		// After 7 seconds, whichever dying enemy sees the count at zero sets the success flag.
		if (GlobalGameHandler.LevelTargetCount == 0 && !GlobalGameHandler.LevelSuccessFlag) {
			GlobalGameHandler.LevelSuccessFlag = true;
		}
		yield return new WaitForSeconds(1f);
	}

	public Image health;

	public float healthValue;

	public bool isHealthZero;

	public bool IsHeli;

	public GameObject[] fire;
}
