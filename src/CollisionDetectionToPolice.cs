/*
 * Logs a message whenever this collider starts touching another; it has no other effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionDetectionToPolice : MonoBehaviour
{
	private void OnCollisionEnter()
	{
		Debug.Log("Yup i m in now");
	}
}
