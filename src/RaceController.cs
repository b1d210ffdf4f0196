using UnityEngine;

/// <summary>
/// A race rival's own behaviour, which OnTriggerController turns off at the finish line.
/// </summary>
public class RaceController : MonoBehaviour
{
}
