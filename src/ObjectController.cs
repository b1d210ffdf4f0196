/*
 * Sets up a level scene at Start: it forces the listed objects on or off, then deactivates every
 * child of EnemiesGroup except the one whose index equals GlobalGameHandler.LevelNo. For example,
 * LevelNo 2 leaves child 2 as it was and turns off all the others.
 */
using UnityEngine;

public class ObjectController : MonoBehaviour {

    public GameObject[] objToActivate;
    public GameObject[] objToDeactivate;
    public GameObject EnemiesGroup;

    void Start() {
        
        foreach (GameObject Obj in objToActivate)
        {
            Obj.SetActive(true);
        }

        foreach (GameObject Obj in objToDeactivate)
        {
            Obj.SetActive(false);
        }


        for (int i = 0; i < EnemiesGroup.transform.childCount; i++)
        {
            if (i != GlobalGameHandler.LevelNo)
            {
                EnemiesGroup.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
}
