using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class playerDetection : MonoBehaviour
{
	private void Start()
	{
		player = GameObject.Find("Main Player");
	}

	private void OnTriggerEnter(Collider col)
	{
		// Police trigger: the player on foot, or a Player-tagged collider while CarObject is set.
		if ((col.name == "Main Player" || (col.tag == "Player" && BuutonFunctionHandler.CarObject != null)) && gameObject.CompareTag("Police")) {
			// Each entry costs 10, and only once the parent's agent is enabled.
			if (transform.parent.gameObject.GetComponent<NavMeshAgent>().enabled) {
				GlobalGameHandler.damage_player -= 10f;
			}
			// At zero health the arrest disables controls and skips the rigidbody freeze below.
			if (GlobalGameHandler.damage_player <= 0f) {
				bustedText.SetActive(true);
				playerHealthBar.SetActive(false);
				rccCarChange.DisableAllControls();
				return;
			}
			gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
		} else if (col.tag == "Enemy") {
			gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
		} else if (col.gameObject.tag == "StreetLight" && col.gameObject.GetComponent<Rigidbody>() != null) {
			col.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		} else {
			// Any other collider leaves the parent rigidbody non-kinematic; police and enemies freeze it.
			gameObject.GetComponentInParent<Rigidbody>().isKinematic = false;
		}
	}

	public GameObject bustedText;

	public GameObject playerHealthBar;

	public RCCCarChange rccCarChange;

	private GameObject player;
}
