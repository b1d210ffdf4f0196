using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A world object's mark on the minimap: one icon, made under the minimap's MarkerGroup, shown while
/// the marker is enabled and not hidden. MiniMapController places the icon each frame.
/// </summary>
[AddComponentMenu ("MiniMap/Map marker")]
public class MapMarker : MonoBehaviour {

	private Image _icon;
	private bool _isShown = true;

	public bool IsShown {
		get { return _isShown; }
	}

	/// <summary>
	/// Null while the scene has no minimap.
	/// </summary>
	public Image Icon {
		get {
			if (!_icon) {
				MiniMapController miniMap = FindObjectOfType<MiniMapController> ();
				if (!miniMap) {
					return null;
				}
				GameObject iconObject = new GameObject (name + " marker");
				iconObject.AddComponent<RectTransform> ();
				iconObject.transform.SetParent (miniMap.markerGroup.MarkerGroupRect, false);
				_icon = iconObject.AddComponent<Image> ();
			}
			return _icon;
		}
	}

	public void show() {
		_isShown = true;
		ShowIcon ();
	}

	public void hide() {
		_isShown = false;
		ShowIcon ();
	}

	void OnEnable() {
		ShowIcon ();
	}

	void OnDisable() {
		ShowIcon ();
	}

	void OnDestroy() {
		if (_icon) {
			Destroy (_icon.gameObject);
		}
	}

	void ShowIcon() {
		bool visible = _isShown && isActiveAndEnabled;
		if (visible ? Icon : _icon) {
			_icon.gameObject.SetActive (visible);
		}
	}
}
