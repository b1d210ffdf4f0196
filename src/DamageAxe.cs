/*
 * Sets the axe's melee damage to 25 while it is under the player's hierarchy, and turns on its
 * parent's map marker when that parent is at the scene root.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageAxe : MonoBehaviour
{
	private void Start()
	{
		mainplayer = GameObject.Find("Main Player");
	}

	private void Update()
	{
		if (transform.IsChildOf(mainplayer.transform)) {
			GetComponent<vMeleeWeapon>().damage.value = 25;
		}
		if (transform.parent.parent == null) {
			transform.parent.gameObject.GetComponent<MapMarker>().enabled = true;
		}
	}

	private GameObject mainplayer;
}
