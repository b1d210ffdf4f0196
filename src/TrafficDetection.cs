/*
 * Sets TrafficHealth to 100 at start and holds a Fire object reference; Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrafficDetection : MonoBehaviour
{
	private void Start()
	{
		TrafficHealth = 100f;
	}

	private void Update()
	{
	}

	public float TrafficHealth;

	public GameObject Fire;
}
