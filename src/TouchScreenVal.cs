using System;
using UnityEngine;

/// <summary>
/// A touch area on the screen, in pixels from the bottom left, as the pointer position is given.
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
	/// pointer held down from elsewhere drags too once it is inside.
	/// </summary>
	public Vector2 OnDragDirection(bool fromAreaOnly)
	{
		Vector2 position = Input.mousePosition;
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
			GUI.DrawTexture(new Rect(touchArea.x, Screen.height - touchArea.yMax, touchArea.width, touchArea.height), areaTexture);
		}
	}
}
