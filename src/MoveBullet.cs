/*
 * Moves a player bullet straight along its forward axis and, on its first collision, applies
 * damage by the tag of what it hit, spawns effects and destroys itself. Enemies lose health
 * through EnemyHealthController and are finished with OnFire once a hit would take them to zero.
 * Traffic vehicles lose health through TrafficDetection; when killed they lose their movement
 * components and are retagged Dead. A bullet that hits nothing is destroyed after five seconds.
 */
using UnityEngine;

public class MoveBullet : MonoBehaviour {

    public GameObject spark;
    public GameObject explosion;

    public float movementSpeed = 10;
	// Use this for initialization
	void Start () {
        Destroy(gameObject, 5);
	}
	
	// Update is called once per frame
	void Update () {
        // Sets the position directly each frame, scaled by deltaTime, so the bullet covers
        // movementSpeed units per second whatever the frame rate.
        transform.position += transform.forward * Time.deltaTime * movementSpeed;
    }

    void OnCollisionEnter(Collision col)
    {
        Debug.Log("Player Bullet" + col.collider.tag);
        if (col.collider.tag == "Enemy")
        {
            // The effects face away from the surface: the rotation turns the prefab's up axis onto
            // the contact normal.
            ContactPoint contact = col.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 pos = contact.point;
            GameObject spk = Instantiate(spark, pos, rot);
            GameObject expl = Instantiate(explosion, pos, rot);
            Destroy(expl.gameObject, 2.0f);
            Destroy(spk.gameObject, 2.00f);
            // Damage per hit depends on the level: the first two branches take 25 and the last
            // takes 40. In every branch, health at or below 25 is set to 0 and OnFire is called;
            // for example, in the last branch 60 health drops to 20, and the next hit zeroes it.
            if (GlobalGameHandler.LevelNo == (int)LevelCount.L0)
            {
                if (col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue <= 25)
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue = 0;
                    col.collider.gameObject.GetComponent<EnemyHealthController>().OnFire();
                }
                else
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 25;
                }
            }
            else if (GlobalGameHandler.LevelNo == (int)LevelCount.L1)
            {
                if (col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue <= 25)
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue = 0;
                    col.collider.gameObject.GetComponent<EnemyHealthController>().OnFire();
                }
                else
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 25;
                }
            }
            else
            {
                if (col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue <= 25)
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue = 0;
                    col.collider.gameObject.GetComponent<EnemyHealthController>().OnFire();
                }
                else
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 40;
                }
                
            }
        }
        else if (col.collider.tag == "TrafficVehicals")
        {
            // The catch swallows any exception, such as the one thrown when the vehicle has no
            // TrafficDetection component.
            try
            {
                // A vehicle dies only on a hit that finds its health exactly 20; for example, 60
                // goes to 40, then 20, and the third hit kills it.
                if (col.collider.gameObject.GetComponent<TrafficDetection>().TrafficHealth == 20)
                {
                    // Removing hoMove and TyerRotation stops the vehicle, and the Dead tag sends
                    // later bullets to the spark-only branch below.
                    col.collider.gameObject.GetComponent<TrafficDetection>().TrafficHealth = 0;
                    Destroy(col.collider.gameObject.GetComponent<hoMove>());
                    Destroy(col.collider.gameObject.GetComponent<TyerRotation>());
                    col.collider.transform.tag="Dead";

                    // The inner catch lets the kill go through even when Fire is unassigned.
                    try
                    {
                        col.collider.gameObject.GetComponent<TrafficDetection>().Fire.SetActive(true);
                    }
                    catch
                    {
                    }

                }
                else
                {
                    col.collider.gameObject.GetComponent<TrafficDetection>().TrafficHealth -= 20;
                }
            }
            catch
            {
            }
        }
        else if (col.collider.tag == "Dead")
        {
            // Unlike the enemy effects above, this spark gets no timed Destroy.
            ContactPoint contact = col.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 pos = contact.point;
            Instantiate(spark, pos, rot);

        }
        // Every collision ends the bullet, whatever was hit.
        Destroy(gameObject);
    }
}
