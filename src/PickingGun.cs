/*
 * Handles a gun pickup. Entering its trigger shows the pickup button and records this gun as
 * lastGun, and GunPicking adds 3 bullets, shows the switch button and destroys the recorded gun.
 * Each frame with no bullets left, it hides the switch button and forces the pistol.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickingGun : MonoBehaviour
{
	private void Start()
	{
		gunSwitch = PlayerManager.Target.GetComponent<GunSwitch>();
	}

	private void Update()
	{
		// This runs on every frame at zero bullets, so the rifle can't stay selected once ammo is
		// gone.
		if (GlobalGameHandler.bulletCount <= 0) {
			gunSwitchButton.SetActive(false);
			gunSwitch.bulletNumberText.gameObject.SetActive(false);
			GlobalGameHandler.pistolSelected = true;
			gunSwitch.guns[0].SetActive(true);
			gunSwitch.guns[1].SetActive(false);
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.transform.name == "Main Player") {
			gunPickUpButton.SetActive(true);
			GlobalGameHandler.lastGun = gameObject;
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.transform.name == "Main Player") {
			gunPickUpButton.SetActive(false);
		}
	}

	public void GunPicking()
	{
		GlobalGameHandler.bulletCount += 3;
		gunSwitch.bulletNumberText.text = "Bullets " + GlobalGameHandler.bulletCount;
		gunPickUpButton.SetActive(false);
		gunSwitchButton.SetActive(true);
		// This destroys lastGun, the gun whose trigger was entered last, which is not necessarily
		// this object.
		Destroy(GlobalGameHandler.lastGun);
	}

	public GameObject gunPickUpButton;

	public GameObject gunSwitchButton;

	public GunSwitch gunSwitch;
}
