/*
 * Sets LevelSuccessFlag when the Main Player or a Player-tagged collider enters this trigger, and
 * logs every entering collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour
{
	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "Main Player" || col.gameObject.tag == "Player") {
			GlobalGameHandler.LevelSuccessFlag = true;
		}
		Debug.Log("I m Here :s)))))");
	}
}
