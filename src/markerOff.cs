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
			// The marker shows only while this object has no parent; any parent hides it.
			if (base.transform.parent == null) {
				base.GetComponent<MapMarker>().enabled = true;
				base.GetComponent<MapMarker>().show();
			} else {
				base.GetComponent<MapMarker>().hide();
				base.GetComponent<MapMarker>().enabled = false;
			}
		}
		catch {
			Debug.LogError("missing map marker");
		}
	}
}
