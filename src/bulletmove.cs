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
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z + speed * Time.deltaTime);
	}

	public float speed = 10f;
}
