using UnityEngine;
using UnityEngine.UI;

public class gunPick : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		// Any parent counts as picked up; the shoot button follows this state every frame.
		if (base.transform.parent != null) {
			GlobalGameHandler.gunpicked = true;
			this.shootButton.SetActive(true);
			return;
		}
		this.shootButton.SetActive(false);
	}

	public GameObject shootButton;
}
