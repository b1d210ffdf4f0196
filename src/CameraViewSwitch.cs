using UnityEngine;

/// <summary>
/// On the main camera: follows one of three views set in the inspector. PlayeManager picks the
/// view by sending ChangeTarget0, ChangeTarget1 or ChangeTarget2.
/// </summary>
public class CameraViewSwitch : MonoBehaviour
{
	public Transform[] views;

	int current;

	void ChangeTarget0()
	{
		current = 0;
	}

	void ChangeTarget1()
	{
		current = 1;
	}

	void ChangeTarget2()
	{
		current = 2;
	}

	void LateUpdate()
	{
		transform.position = views[current].position;
		transform.rotation = views[current].rotation;
	}
}
