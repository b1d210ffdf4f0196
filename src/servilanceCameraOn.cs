using System.Collections;
using System.Collections.Generic;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class servilanceCameraOn : MonoBehaviour
{
	private void Start()
	{
		// Hides the game UI for 8 seconds, then this object deactivates and the UI returns.
		if (base.gameObject.activeSelf) {
			this.gameUI.SetActive(false);
			StartCoroutine(waitForSecond());
		}
	}

	private IEnumerator waitForSecond()
	{
		yield return new WaitForSeconds(8f);
		base.gameObject.SetActive(false);
		this.gameUI.SetActive(true);
		yield break;
	}

	public GameObject gameUI;
}
