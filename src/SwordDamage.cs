/*
 * Sets the sword's melee damage to 35 while it is under the player's hierarchy. It enables its
 * parent's map marker only when that parent is at the scene root, and disables it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwordDamage : MonoBehaviour
{
	private void Start()
	{
		mainplayer = GameObject.Find("Main Player");
	}

	private void Update()
	{
		if (transform.IsChildOf(mainplayer.transform)) {
			GetComponent<vMeleeWeapon>().damage.value = 35;
		}
		// Exceptions, such as from a missing parent or MapMarker, are logged instead of stopping
		// the frame.
		try {
			if (transform.parent.parent == null) {
				transform.parent.gameObject.GetComponent<MapMarker>().enabled = true;
			} else {
				transform.parent.gameObject.GetComponent<MapMarker>().enabled = false;
			}
		}
		catch {
			Debug.LogError("missing map marker");
		}
	}

	private GameObject mainplayer;
}
