/*
 * Each frame, turns this object in its parent's space to face along the direction from target to
 * itself, plus the position offset.
 */
using UnityEngine;

public class RearLookAt : MonoBehaviour {
public Transform target;

public Vector3 position;

void Update()
{ 
    Vector3 customDir = transform.localPosition-target.localPosition;
    Quaternion rot = Quaternion.LookRotation(customDir+position);

    transform.localRotation = rot;
}

}
