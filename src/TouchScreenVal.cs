using System;
using UnityEngine;

/// <summary>
/// A touch area on the screen, in pixels from the top left with y growing down the screen, as GUI
/// draws it. The pointer, given from the bottom left, is turned into these coordinates.
/// </summary>
[Serializable]
public class TouchScreenVal
{
	public Rect touchArea;

	public Texture areaTexture;

	Vector2 lastPosition;

	bool isHeld;

	/// <summary>
	/// How far the pointer held in the area moved since the last frame; zero when none is held
	/// there. With fromAreaOnly true, only a press that began inside the area drags; with false, a
	/// pointer held down from elsewhere drags too once it is inside. A drag up the screen gives a
	/// negative y.
	/// </summary>
	public Vector2 OnDragDirection(bool fromAreaOnly)
	{
		Vector2 position = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (!Input.GetMouseButton(0) || !touchArea.Contains(position)) {
			isHeld = false;
			return Vector2.zero;
		}
		if (!isHeld) {
			if (fromAreaOnly && !Input.GetMouseButtonDown(0)) {
				return Vector2.zero;
			}
			isHeld = true;
			lastPosition = position;
		}
		Vector2 delta = position - lastPosition;
		lastPosition = position;
		return delta;
	}

	public void Draw()
	{
		if (areaTexture != null) {
			GUI.DrawTexture(touchArea, areaTexture);
		}
	}
}
