/*
 * Plays a slow-motion kill shot. On spawn it slows time to a tenth and turns off two cameras and
 * another child under the object named Player. It then moves toward where that object stood,
 * speeding up on a schedule. After half a second its forward ray may spawn one blood effect on a
 * Player hit. On touching Player it plays a death animation and freezes, then restores time, sets
 * GlobalGameHandler.LevelOverFlag and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class SlowMotionEnemyBullet : MonoBehaviour
{

    public float speed;
    public GameObject dummyPosition;
    public GameObject Blood;
    Vector3 point;
    Vector3 EnemyPos;
    public float chngPvt;
    public float length;
    public float DecayDuration;
    RaycastHit hit1;
    int deathNo;
    bool isBloodSpawned;
    bool isRayOn;

    void Awake()
    {
        Gun.Zooming = false;
        // Integer Random.Range excludes the upper bound, so deathNo is 0 or 1.
        deathNo = Random.Range(0, 2);
        // The target is read once here, so the bullet heads for where Player stood at spawn, not
        // where it moves later.
        EnemyPos = GameObject.Find("Player").transform.position;
        // These child-index paths depend on the hierarchy order under Player, where the first
        // child holds the cameras at indexes 0 and 1.
        GameObject.Find("Player").transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
        GameObject.Find("Player").transform.GetChild(0).GetChild(0).gameObject.GetComponent<Camera>().enabled = false;
        GameObject.Find("Player").transform.GetChild(0).GetChild(1).gameObject.GetComponent<Camera>().enabled = false;
        Destroy(gameObject, 10);

        dummyPosition = GameObject.Find("FPSmain");
        StartCoroutine(WaitForSpeed());
    }

    // Use this for initialization
    void Start()
    {
        // timeScale is global, so the whole game runs at a tenth of speed until WaitForBullet sets
        // it to 1. WaitForSeconds counts scaled time, so the 0.1 and 0.8 waits in WaitForSpeed and
        // the 0.5 in WaitForRay last about 1, 8 and 5 real seconds.
        Time.timeScale = 0.1f;
        StartCoroutine(WaitForRay());
    }

    void FixedUpdate()
    {
    }

    // Update is called once per frame
    void Update()
    {

        // deltaTime is scaled too, so speed 60 at timeScale 0.1 moves about 6 units per real
        // second. MoveTowards never overshoots EnemyPos.
        transform.position = Vector3.MoveTowards(transform.position, EnemyPos, speed*Time.deltaTime);
        // The look target uses the bullet's own height, so it only turns around the vertical axis
        // and the ray stays level.
        Vector3 target = new Vector3(EnemyPos.x, transform.position.y, EnemyPos.z);
        transform.LookAt(target);

        Vector3 forward = transform.TransformDirection(Vector3.forward);


        Debug.DrawRay(transform.position + transform.up * chngPvt, forward * length, Color.yellow);

        
        // Ray hits are ignored until WaitForRay sets isRayOn, and isBloodSpawned limits the blood to
        // one spawn.
        if (Physics.Raycast(transform.position + transform.up * chngPvt, forward, out hit1, length) && isRayOn)
        {
        

            Debug.Log("CHK tag " + hit1.collider.tag);
            if (hit1.collider.CompareTag("Player") && !isBloodSpawned)
            {
                isBloodSpawned = true;
                GameObject cloneBlood = Instantiate(Blood, hit1.point, Quaternion.identity);
                // Points the blood along the bullet's heading tipped downward by 0.6 of up.
                cloneBlood.transform.forward = transform.forward - Vector3.up * 0.6f;
                Destroy(cloneBlood, DecayDuration);
            }
        }

        Debug.Log("Time Scale " + Time.timeScale);
    }


    void OnDestroy()
    {
        Debug.Log("Destroy");
    }





    IEnumerator WaitForSpeed()
    {
        yield return new WaitForSeconds(0.1f);
        speed = 40;
        yield return new WaitForSeconds(0.8f);
        speed = 60;

    }

    IEnumerator WaitForRay()
    {
        yield return new WaitForSeconds(0.5f);
        isRayOn = true;

    }
    void OnCollisionEnter(Collision col)
    {
       Debug.Log(col.collider.name);

        if (col.collider.CompareTag("Player"))
        {



            // A Player hit raises time to 0.3 for the death animation. Kinematic, FreezeAll and
            // speed 0 then hold the bullet in place.
            Time.timeScale = 0.3f;
            // deathNo picks death1 or death2 on the Animation of the Player's child at path 0 then
            // 4.
            if (deathNo == 0)
                col.collider.gameObject.transform.GetChild(0).GetChild(4).gameObject.GetComponent<Animation>().Play("death1");
            else if (deathNo == 1)
                col.collider.gameObject.transform.GetChild(0).GetChild(4).gameObject.GetComponent<Animation>().Play("death2");
            else
                col.collider.gameObject.transform.GetChild(0).GetChild(4).gameObject.GetComponent<Animation>().Play("death");

            GetComponent<Rigidbody>().isKinematic = true;
            transform.GetChild(1).gameObject.SetActive(false);
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            StartCoroutine(WaitForBullet(col.collider.gameObject.transform.GetChild(0).GetChild(5).gameObject));
            speed = 0;
        }


    }


    /// <summary>
    /// The 1-second wait runs at timeScale 0.3, about 3.3 real seconds. After normal time returns,
    /// the 2-second wait is real time.
    /// </summary>
    IEnumerator WaitForBullet(GameObject col)
    {
        yield return new WaitForSeconds(1f);
        transform.GetChild(0).gameObject.SetActive(false);
        col.SetActive(true);
        Time.timeScale = 1;
        yield return new WaitForSeconds(2);
        GlobalGameHandler.LevelOverFlag = true;
        Destroy(this.gameObject);
    }
}
