/*
 * Rotates the minimap arrow image. Its RectTransform is cached on first use, and an error is
 * logged if there is none.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu ("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour {
	
	// PRIVATVARIABLEN
	private RectTransform _arrowRect;
	
	public RectTransform ArrowRect {
		get {
			if (!_arrowRect) {
				_arrowRect = GetComponent<RectTransform>();
				if (!_arrowRect) {
					Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
				}
			}
			return _arrowRect;
		}
	}
	
	public void rotate(Quaternion quat) {
		// This sets the world rotation, not the local one, so the parent's rotation does not carry
		// through.
		ArrowRect.transform.rotation = quat;
	}
}
