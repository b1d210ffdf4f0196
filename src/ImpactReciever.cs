using UnityEngine;
using UnityEngine.UI;

public class ImpactReciever : MonoBehaviour
{
	private void Start()
	{
		character = GetComponent<CharacterController>();
	}

	private void Update()
	{
		// Only logs the size of impact, which nothing here changes from zero.
		Debug.Log(impact.magnitude);
	}

	private CharacterController character;

	private float mass = 3f;

	private Vector3 impact = Vector3.zero;
}
