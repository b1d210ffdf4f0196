/*
 * Shows this object for 8 seconds in place of the game UI. Start hides gameUI, and the coroutine
 * then deactivates this object and shows gameUI again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class servilanceCameraOn : MonoBehaviour
{
	private void Start()
	{
		if (gameObject.activeSelf) {
			gameUI.SetActive(false);
			StartCoroutine(waitForSecond());
		}
	}

	private IEnumerator waitForSecond()
	{
		yield return new WaitForSeconds(8f);
		gameObject.SetActive(false);
		gameUI.SetActive(true);
	}

	public GameObject gameUI;
}
