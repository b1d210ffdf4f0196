using UnityEngine;
using UnityEngine.UI;

public class bulletmove : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		// Multiplies z by speed each frame; z = 2 with speed 10 becomes 20.
		base.gameObject.transform.position = new Vector3(base.gameObject.transform.position.x, base.gameObject.transform.position.y, base.gameObject.transform.position.z * this.speed);
	}

	public float speed = 10f;
}
