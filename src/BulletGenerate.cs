/*
 * Pressing F spawns a Bullet at every Bulletpos point and pressing M spawns a Missile at each one.
 * Colliding with a StreetLight that has a Rigidbody turns off isKinematic on it.
 */
using UnityEngine;

public class BulletGenerate : MonoBehaviour
{



    public GameObject Bullet;
    public GameObject Missile;
    public GameObject[] Bulletpos;



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            BulletInstantiate();
        }
        if (Input.GetKeyDown(KeyCode.M))
        {
            MissileInstantiate();
        }
    }

    public void BulletInstantiate()
    {
        foreach (GameObject go in Bulletpos)
        {
            // Checks the Rigidbody three parents up from the spawn point. If it uses gravity, the
            // method returns at once, so this point and every later point fire nothing. Bullets
            // already spawned in this loop stay.
            if (go.transform.parent.parent.parent.gameObject.GetComponent<Rigidbody>().useGravity == true)
            {
                return;


            }



            Instantiate(this.Bullet, go.transform.position, go.transform.rotation);





        }











        return;

    }

    public void MissileInstantiate()
    {
        // Missiles skip the gravity check, so they fire whatever that Rigidbody's state is.
        foreach (GameObject go in Bulletpos)
        {

            Instantiate(Missile, go.transform.position, go.transform.rotation);

        }


    }


    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "StreetLight")
        {

            if (col.gameObject.GetComponent<Rigidbody>() != null)
            {
                // Turning off isKinematic lets physics push the light from now on.
                col.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
    }



}
