/*
 * Moves this object 1 unit along world z each frame, so its speed depends on the frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class bullet : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 1f);
	}
}
