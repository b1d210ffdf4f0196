/*
 * Checks each frame whether the player's health has reached zero, but does nothing when it has.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCheck : MonoBehaviour
{
	private void Update()
	{
		if (GlobalGameHandler.damage_player <= 0f) {
		}
	}
}
