using UnityEngine;

/// <summary>
/// The wheels of a car that drives on its own; removed when the player takes the car or shoots it.
/// </summary>
public class TyerRotation : MonoBehaviour
{
}
