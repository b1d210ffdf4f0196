using UnityEngine;

/// <summary>
/// isGroundedd is true while a short ray straight down from this object hits a collider.
/// </summary>
public class PlayerRayController : MonoBehaviour
{
	public float rayLength = 1f;

	public bool isGroundedd;

	void Update()
	{
		RaycastHit hit;
		isGroundedd = Physics.Raycast(transform.position, Vector3.down, out hit, rayLength);
	}
}
