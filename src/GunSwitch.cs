/*
 * Toggles the player between pistol and rifle. It flips GlobalGameHandler.pistolSelected, shows
 * the matching gun model, sets the Animator's Pistol and Rifle bools and plays the matching idle
 * state. The bullet count text appears only for the rifle.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunSwitch : MonoBehaviour
{
	private void Start()
	{
		Debug.Log("Target = " + PlayerManager.Target.name);
		// Start caches the target's Animator, and SelectGun depends on it being set.
		targetAnimator = PlayerManager.Target.GetComponent<Animator>();
	}

	public void SelectGun()
	{
		GlobalGameHandler.pistolSelected = ! GlobalGameHandler.pistolSelected;
		if (GlobalGameHandler.pistolSelected) {
			bulletNumberText.gameObject.SetActive(false);
			// guns[0] is shown for the pistol and guns[1] for the rifle.
			guns[0].SetActive(true);
			guns[1].SetActive(false);
			Debug.Log("Pistol =" + targetAnimator.GetBool("Pistol"));
			Debug.Log("Rifle =" + targetAnimator.GetBool("Rifle"));
			targetAnimator.SetBool("Pistol", true);
			targetAnimator.SetBool("Rifle", false);
			targetAnimator.Play("Pistol Idle");
			return;
		}
		bulletNumberText.gameObject.SetActive(true);
		// The rifle shows the current bullet count, refreshed on each switch.
		bulletNumberText.text = string.Empty + GlobalGameHandler.bulletCount;
		guns[0].SetActive(false);
		guns[1].SetActive(true);
		targetAnimator.SetBool("Pistol", false);
		targetAnimator.SetBool("Rifle", true);
		targetAnimator.Play("Rifle Idle");
	}

	public GameObject[] guns;

	public Text bulletNumberText;

	private Animator targetAnimator;
}
