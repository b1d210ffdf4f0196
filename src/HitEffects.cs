/*
 * On a collision with a bullet-tagged collider, it enables the HUD damage image and sets it to the
 * HUD's flash colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class HitEffects : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision other)
	{
		Debug.Log("in collision");
		if (other.collider.tag == "bullet") {
			Debug.Log(other.gameObject.tag);
			hud.damageImage.enabled = true;
			hud.damageImage.color = hud.flashColour;
		}
	}

	public vHUDController hud;
}
