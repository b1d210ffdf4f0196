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
		// The sword deals 35 while it is under the player's hierarchy.
		if (base.transform.IsChildOf(mainplayer.transform)) {
			base.GetComponent<vMeleeWeapon>().damage.value = 35;
		}
		// The marker shows when the parent is a root. A missing parent or marker is logged
		// instead.
		try {
			if (base.transform.parent.parent == null) {
				base.transform.parent.gameObject.GetComponent<MapMarker>().enabled = true;
			} else {
				base.transform.parent.gameObject.GetComponent<MapMarker>().enabled = false;
			}
		}
		catch {
			Debug.LogError("missing map marker");
		}
	}

	private GameObject mainplayer;
}
