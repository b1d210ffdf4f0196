/*
 * Each frame, shows and enables this object's map marker when it has no parent, and hides and
 * disables it when it is parented. A missing marker is logged.
 */
using UnityEngine;
using UnityEngine.UI;

public class markerOff : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		try {
			if (transform.parent == null) {
				GetComponent<MapMarker>().enabled = true;
				GetComponent<MapMarker>().show();
			} else {
				GetComponent<MapMarker>().hide();
				GetComponent<MapMarker>().enabled = false;
			}
		}
		catch {
			Debug.LogError("missing map marker");
		}
	}
}
