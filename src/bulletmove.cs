using UnityEngine;
using UnityEngine.UI;

public class bulletmove : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		// Moves z forward by speed units a second; z = 2 with speed 10 is 12 a second later.
		base.gameObject.transform.position = new Vector3(base.gameObject.transform.position.x, base.gameObject.transform.position.y, base.gameObject.transform.position.z + this.speed * Time.deltaTime);
	}

	public float speed = 10f;
}
