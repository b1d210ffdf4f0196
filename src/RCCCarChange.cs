using UnityEngine;

/// <summary>
/// Beside PlayerManager: which vehicle the player is in, and the car's on-screen controls.
/// </summary>
public class RCCCarChange : MonoBehaviour
{
	public static bool carSelectButton, selectScreen, hulkSelected, horseSelected, bikeSelected;

	public GameObject carSittingButton;

	public GameObject[] carControls;

	void Awake()
	{
		// Statics outlive scene reloads, so each level starts with no vehicle chosen.
		carSelectButton = selectScreen = hulkSelected = horseSelected = bikeSelected = false;
	}

	public void CarContorlEnabled()
	{
		foreach (GameObject control in carControls) {
			control.SetActive(true);
		}
	}

	public void DisableAllControls()
	{
		foreach (GameObject control in carControls) {
			control.SetActive(false);
		}
	}
}
