using UnityEngine;
using UnityEngine.UI;

public class GunSwitch : MonoBehaviour
{
	private void Start()
	{
		Debug.Log(((object)"Target = ")+( PlayerManager.Target.name));
		this.targetAnimator = PlayerManager.Target.GetComponent<Animator>();
	}

	public void SelectGun()
	{
		// Each call flips between pistol and rifle; the bullet counter shows only for the rifle.
		GlobalGameHandler.pistolSelected = ! GlobalGameHandler.pistolSelected;
		if (GlobalGameHandler.pistolSelected) {
			bulletNumberText.gameObject.SetActive(false);
			// guns[0] is the pistol and guns[1] the rifle; PickingGun uses the same order.
			this.guns[0].SetActive(true);
			this.guns[1].SetActive(false);
			Debug.Log("Pistol =" + this.targetAnimator.GetBool("Pistol"));
			Debug.Log("Rifle =" + this.targetAnimator.GetBool("Rifle"));
			// Pistol and Rifle are kept mutually exclusive before the idle state plays.
			this.targetAnimator.SetBool("Pistol", true);
			this.targetAnimator.SetBool("Rifle", false);
			this.targetAnimator.Play("Pistol Idle");
			return;
		}
		bulletNumberText.gameObject.SetActive(true);
		bulletNumberText.text = string.Empty + GlobalGameHandler.bulletCount;
		this.guns[0].SetActive(false);
		this.guns[1].SetActive(true);
		this.targetAnimator.SetBool("Pistol", false);
		this.targetAnimator.SetBool("Rifle", true);
		this.targetAnimator.Play("Rifle Idle");
	}

	public GameObject[] guns;

	public Text bulletNumberText;

	private Animator targetAnimator;
}
