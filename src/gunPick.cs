/*
 * While this gun has a parent, it marks a gun as picked and shows the shoot button; when
 * unparented, it hides the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class gunPick : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (transform.parent != null) {
			GlobalGameHandler.gunpicked = true;
			shootButton.SetActive(true);
			return;
		}
		shootButton.SetActive(false);
	}

	public GameObject shootButton;
}
