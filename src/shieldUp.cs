/*
 * Makes the shield's box collider solid again and enables it 0.1 seconds later, but only when the
 * shield's parent itself has a parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class shieldUp : MonoBehaviour
{
	public void shieldCollider()
	{
		if (shield.transform.parent.parent != null) {
			shield.GetComponent<BoxCollider>().isTrigger = false;
			StartCoroutine(shieldWait());
		}
	}

	private IEnumerator shieldWait()
	{
		yield return new WaitForSeconds(0.1f);
		shield.GetComponent<BoxCollider>().enabled = true;
	}

	public GameObject shield;
}
