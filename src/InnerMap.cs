/*
 * Gives the minimap's inner image a RectTransform that is cached on first access, and a map radius
 * taken from the rect's local size.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu ("MiniMap/Inner map")]
[RequireComponent (typeof (Image))]
public class InnerMap : MonoBehaviour {
	
	private RectTransform _innerMapRect;
	public RectTransform InnerMapRect {
		get {
			if (!_innerMapRect) {
				_innerMapRect = GetComponent<RectTransform> ();
			}
			return _innerMapRect;
		}
	}

	/// <summary>
	/// The radius is the smaller half-extent of the rect, read from its bottom-left local corner.
	/// For example, a 200 by 150 rect with a centred pivot has that corner at (-100,-75), which
	/// gives a radius of 75.
	/// </summary>
	public float getMapRadius() {
		Vector3[] corners = new Vector3[4];
		InnerMapRect.GetLocalCorners(corners);
		float mapRadius;
		if (Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y))
		{
			mapRadius = Mathf.Abs(corners[0].x);
		}
		else
		{
			mapRadius = Mathf.Abs(corners[0].y);
		}
		return mapRadius;
	}
	
}
