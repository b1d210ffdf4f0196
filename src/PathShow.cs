/*
 * Draws editor gizmo lines in the chosen colour, joining this object's child transforms in
 * hierarchy order, each one to the one before it.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {

    public Transform[] AllPaths;

    public Color Cgizmoz;

    void OnDrawGizmos()
    {
        Gizmos.color = Cgizmoz;
        AllPaths = this.transform.GetComponentsInChildren<Transform>();
        for (int i = 0; i < AllPaths.Length; i++)
        {
            // GetComponentsInChildren puts this transform at index 0, so starting at 2 skips it
            // and draws from the first child to the second, then onward.
            if (i > 1 && AllPaths[i] != transform)
            {
                int currentPath = i - 1;
                Gizmos.DrawLine(AllPaths[currentPath].position, AllPaths[i].position);
            }

        }
    }
}
