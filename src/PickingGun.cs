using UnityEngine;
using UnityEngine.UI;

public class PickingGun : MonoBehaviour
{
	private void Start()
	{
		this.gunSwitch = PlayerManager.Target.GetComponent<GunSwitch>();
	}

	private void Update()
	{
		// With no bullets, the pistol is forced every frame and the switch button and counter are
		// hidden.
		if (GlobalGameHandler.bulletCount <= 0) {
			this.gunSwitchButton.SetActive(false);
			this.gunSwitch.bulletNumberText.gameObject.SetActive(false);
			GlobalGameHandler.pistolSelected = true;
			this.gunSwitch.guns[0].SetActive(true);
			this.gunSwitch.guns[1].SetActive(false);
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.transform.name == "Main Player") {
			this.gunPickUpButton.SetActive(true);
			GlobalGameHandler.lastGun = base.gameObject;
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.transform.name == "Main Player") {
			this.gunPickUpButton.SetActive(false);
		}
	}

	public void GunPicking()
	{
		// Each pickup adds 3 bullets; for example, two pickups from empty give 6.
		GlobalGameHandler.bulletCount += 3;
		this.gunSwitch.bulletNumberText.text = "Bullets " + GlobalGameHandler.bulletCount;
		this.gunPickUpButton.SetActive(false);
		this.gunSwitchButton.SetActive(true);
		// Destroys the last gun whose trigger the player entered, which need not be this object.
		Destroy(GlobalGameHandler.lastGun);
	}

	public GameObject gunPickUpButton;

	public GameObject gunSwitchButton;

	public GunSwitch gunSwitch;
}
