using UnityEngine;

/// <summary>
/// On the minimap. Each frame it turns the arrow with the player's heading and places each shown
/// marker's icon at the marker's offset from the player on the ground (x, z), scaled so that
/// mapRange falls on the map's radius, and kept within it.
/// </summary>
[AddComponentMenu ("MiniMap/Map controller")]
public class MiniMapController : MonoBehaviour {

	public InnerMap innerMap;
	public MarkerGroup markerGroup;
	public MapArrow mapArrow;

	/// <summary>
	/// PlayerManager.Target when none is set.
	/// </summary>
	public Transform player;

	/// <summary>
	/// The world distance that the map's edge stands for.
	/// </summary>
	public float mapRange = 200f;

	void LateUpdate () {
		Transform target = player ? player : PlayerManager.Target.transform;
		// UI angles turn counter-clockwise, headings clockwise seen from above.
		mapArrow.rotate (Quaternion.Euler (0f, 0f, -target.eulerAngles.y));
		float radius = innerMap.getMapRadius ();
		foreach (MapMarker marker in FindObjectsOfType<MapMarker> ()) {
			if (!marker.isActiveAndEnabled || !marker.IsShown || !marker.Icon) {
				continue;
			}
			Vector3 offset = marker.transform.position - target.position;
			Vector2 position = new Vector2 (offset.x, offset.z) * (radius / mapRange);
			if (position.magnitude > radius) {
				position = position * (radius / position.magnitude);
			}
			marker.Icon.transform.localPosition = position;
		}
	}
}
