/*
 * Shows the matching enter button while the object named "Main Player" stays inside this vehicle's
 * trigger and the player is not already in a vehicle, and hides the buttons when it leaves. It
 * stores the vehicle in BuutonFunctionHandler.CarObject and sets GlobalGameHandler.nearCar. The
 * police chase and the enemy helicopter read CarObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarTakeCollisionDetection : MonoBehaviour
{
	private void OnTriggerStay(Collider hit)
	{
		// Objects not tagged Horse, HeliCopter or Bike are treated as cars and get carButton. A
		// Horse only records the vehicle and nearCar, and shows no button.
		if (hit.name == "Main Player" && ! GlobalGameHandler.inCar && ! gameObject.CompareTag("Horse") && ! gameObject.CompareTag("HeliCopter") && ! gameObject.CompareTag("Bike")) {
			Debug.Log("this.gameObject.CompareTag = " + gameObject.tag);
			GlobalGameHandler.nearCar = true;
			BuutonFunctionHandler.CarObject = gameObject;
			BuutonFunctionHandler.carButton.SetActive(true);
		} else if (hit.name == "Main Player" && !GlobalGameHandler.inCar && gameObject.CompareTag("Horse")) {
			BuutonFunctionHandler.CarObject = gameObject;
			GlobalGameHandler.nearCar = true;
		} else if (hit.name == "Main Player" && !GlobalGameHandler.inCar && gameObject.CompareTag("HeliCopter")) {
			BuutonFunctionHandler.CarObject = gameObject;
			GlobalGameHandler.nearCar = true;
			BuutonFunctionHandler.HelicopterButton.SetActive(true);
		} else if (hit.name == "Main Player" && !GlobalGameHandler.inCar && gameObject.CompareTag("Bike")) {
			BuutonFunctionHandler.CarObject = gameObject;
			GlobalGameHandler.nearCar = true;
			BuutonFunctionHandler.BikeInBtn.SetActive(true);
		}
	}

	private void OnTriggerExit(Collider hit)
	{
		// On exit all three buttons are hidden, whatever the vehicle type, but CarObject is not
		// cleared here.
		if (hit.name == "Main Player" && !GlobalGameHandler.inCar) {
			GlobalGameHandler.nearCar = false;
			Debug.Log("carButtonInCarTakeCollision = " + BuutonFunctionHandler.carButton.name);
			BuutonFunctionHandler.carButton.SetActive(false);
			BuutonFunctionHandler.HelicopterButton.SetActive(false);
			BuutonFunctionHandler.BikeInBtn.SetActive(false);
		}
	}
}
