/*
 * Holds the RectTransform of the minimap marker container; it is fetched on first access, reused
 * afterwards, and the required component ensures one exists.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu ("MiniMap/Marker Group")]
[RequireComponent (typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour {

	private RectTransform _rectTransform;

	public RectTransform MarkerGroupRect {
		get {
			if (!_rectTransform) {
				_rectTransform = GetComponent<RectTransform> ();
			}
			return _rectTransform;
		}
	}
}
