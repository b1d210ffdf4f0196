/*
 * Has empty Start and Update methods and no fields, so adding it changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class aim : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
