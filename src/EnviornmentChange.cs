/*
 * Holds materials and day, night and destruction textures assigned in the Inspector; Start and
 * Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnviornmentChange : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public Material[] materials;

	public Texture[] day_Texture;

	public Texture[] night_Texture;

	public Texture[] destruction_Texture;
}
