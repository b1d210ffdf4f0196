using UnityEngine;
using UnityEngine.UI;

public class bullet : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		// Moves 1 unit along world +z per frame, so speed depends on frame rate.
		base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z + 1f);
	}
}
