/*
 * Fires bullets with F and missiles with M, always from the first three Bulletpos entries.
 */
using UnityEngine;

public class BulletGeneraterCar : MonoBehaviour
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
        // The indices are fixed, so Bulletpos needs at least three entries. Entries after the
        // third are ignored.
        Instantiate(this.Bullet, Bulletpos[0].transform.position, Bulletpos[0].transform.rotation);
        Instantiate(this.Bullet, Bulletpos[1].transform.position, Bulletpos[1].transform.rotation);
        Instantiate(this.Bullet, Bulletpos[2].transform.position, Bulletpos[2].transform.rotation);
    }

    public void MissileInstantiate()
    {
        Instantiate(Missile, Bulletpos[0].transform.position, Bulletpos[0].transform.rotation);
        Instantiate(Missile, Bulletpos[1].transform.position, Bulletpos[1].transform.rotation);
        Instantiate(Missile, Bulletpos[2].transform.position, Bulletpos[2].transform.rotation);
    }





}
