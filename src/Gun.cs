using UnityEngine;

/// <summary>
/// The sniper gun; Zooming is cleared while a slow-motion bullet flies.
/// </summary>
public class Gun : MonoBehaviour
{
	public static bool Zooming;
}
