using UnityEngine;

/// <summary>
/// The slow-motion target's own behaviour, which CollisionController turns off when it is hit.
/// </summary>
public class CharterScript : MonoBehaviour
{
}
