/*
 * Runs a 2D collect-and-avoid level. Touching a star raises count, and touching the bottom or a
 * stone sets GlobalGameHandler.LevelOverFlag. Every frame, Update turns count into the health
 * fill, the score text and a one-time LevelSuccessFlag, using thresholds for each level. A
 * countdown calls SetPosition to spawn new obstacles. Holding the jump control moves the object up
 * until its local height passes 280.5.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CollisionControl : MonoBehaviour
{
    public GameObject prefeb, prefebStone,prefebStoneSmall;
    public GameObject pos1, posObject;
    public Image Health;
    public Text score;
    public Text LevelNo;
    public float speedJump;
    /// <summary>
    /// Spawn position. It starts at posObject's local position. Each spawn replaces y and keeps x
    /// and z.
    /// </summary>
    Vector3 pos;
    bool isJump;
    /// <summary>
    /// The first timed spawn comes after this many seconds. After that the timer resets to 8.
    /// </summary>
    public float InstantiateTime = 15;
    public float distance = 10;
    /// <summary>
    /// Stars collected. It drives success, the fill amount and the score.
    /// </summary>
    int count = 0;
    int prefebCount = 1;
    public GameObject prefebLvl2_1, prefebLvl2_2;
    public AudioClip clp,clp1;
    public AudioSource audioSource; //public field for the audio source

    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
        count = 0;
        score.text = count.ToString();
        // LevelNo 0 shows "Level1", with no space.
        LevelNo.text = "Level" + (GlobalGameHandler.LevelNo + 1).ToString();
        pos = posObject.transform.localPosition;
        // Spawns the first obstacle set at once instead of waiting for the timer.
        SetPosition();
    }
    void LevelOneController()
    {

        // The roll in pos sets only the spawn point. The object's local y then gets a second,
        // separate roll in the range -180 to 97.
        pos = new Vector3(pos.x, Random.Range(-180f, 97f), pos.z);
        GameObject temp = Instantiate(prefeb, pos, Quaternion.identity);
        temp.transform.SetParent(pos1.transform);
        temp.transform.localPosition = new Vector3(pos.x, Random.Range(-180f, 97f), pos.z);
        // SetParent keeps world scale by default, so the local scale is set back to 1.
        temp.transform.localScale = new Vector3(1, 1, 1);
        // From 5 stars on, a stone is added at the mirrored height. For example, a first object at
        // y 40 gets a stone at y -40.
        if (count >= 5)
        {
            GameObject temp2 = Instantiate(prefebStone, pos, Quaternion.identity);
            temp2.transform.SetParent(pos1.transform);
            temp2.transform.localPosition = new Vector3(pos.x, -temp.transform.localPosition.y, pos.z);
            temp2.transform.localScale = new Vector3(1, 1, 1);

        }

        // From 7 stars on, a small stone is added at the same height, at a fixed local x of 1110.
        if (count >= 7)
        {
            GameObject temp3 = Instantiate(prefebStoneSmall, pos, Quaternion.identity);
            temp3.transform.SetParent(pos1.transform);

            temp3.transform.localPosition = new Vector3(1110, temp.transform.localPosition.y, pos.z);
            temp3.transform.localScale = new Vector3(1, 1, 1);

        }






    }
    /// <summary>
    /// Spawns one prefebLvl2_1 at a random height, with no stones.
    /// </summary>
    void LevelTwoController()
    {
        pos = new Vector3(pos.x, Random.Range(-180f, 97f), pos.z);
        GameObject temp = Instantiate(prefebLvl2_1, pos, Quaternion.identity);
        temp.transform.SetParent(pos1.transform);
        temp.transform.localPosition = new Vector3(pos.x, Random.Range(-180f, 97f), pos.z);
        temp.transform.localScale = new Vector3(1, 1, 1);

    }
    void SetPosition()
    {
        Debug.Log(GlobalGameHandler.LevelNo);
        // Only level index 0 spawns anything. For other levels the timer calls this with no effect
        // beyond logging.
        if (GlobalGameHandler.LevelNo == 0)
            LevelOneController();

        Debug.Log(Random.Range(-180f, 97f));

    }
    // Update is called once per frame
    void Update()
    {
        // Each branch sets LevelSuccessFlag once and only while it is still false. Levels 0 to 6
        // need count to equal the target exactly. Levels 7 to 14 accept count at or above it.
        if (count == 10 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 0)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");
        }
        else if (count == 20 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 1)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else if (count == 20 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 2)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else if (count == 20 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 3)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else if (count == 40 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 4)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else if (count == 50 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 5)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else if (count == 100 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 6)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else if (count >= 100 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 7)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else if (count >= 150 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 8)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else if (count >= 150 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 9)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else if (count >= 200 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 10)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else if (count >= 200 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 11)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else if (count >= 250 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 12)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else if (count >= 250 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 13)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        else if (count >= 250 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 14)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
            Debug.Log("I m Here :s)))))");

        }
        Debug.Log(Health.fillAmount);
        if (GlobalGameHandler.LevelNo == 0)
        {
            // Integer division makes (count*10)/10 equal count, so the fill is 0.1 per star and
            // reaches 1 at 10 stars. That is level 0's success target.
            Health.fillAmount = (((count * 10) / 10) * 0.1f);
            score.text = (count * 10).ToString();
        }
        else if (GlobalGameHandler.LevelNo == 1)
        {
            // The multipliers match each level's target. Level 1 uses 0.05 a star (20 to fill),
            // level 4 uses 25*0.001 (40), level 6 uses 20*0.0005 (100), and level 10 uses
            // 100*0.00005 (200).
            Health.fillAmount = ((count * 10) / 10) * 0.05f;
            score.text = (count * 10).ToString();
        }
        else if (GlobalGameHandler.LevelNo == 2)
        {
            Health.fillAmount = (((count * 50)) * 0.001f);
            score.text = (count * 50).ToString();
        }
        else if (GlobalGameHandler.LevelNo == 3)
        {
            Health.fillAmount = (((count * 50)) * 0.001f);
            score.text = (count * 50).ToString();
        }
        else if (GlobalGameHandler.LevelNo == 4)
        {
            Health.fillAmount = ((count * 25) * 0.001f);
            score.text = (count * 25).ToString();
        }
        else if (GlobalGameHandler.LevelNo == 5)
        {
            Health.fillAmount = ((count * 20) * 0.001f);
            score.text = (count * 20).ToString();
        }
        else if (GlobalGameHandler.LevelNo == 6)
        {
            Health.fillAmount = (((count * 20)) * 0.0005f);
            score.text = (count * 20).ToString();
        }

        else if (GlobalGameHandler.LevelNo == 7)
        {
            Health.fillAmount = ((count * 20) * 0.0005f);
            score.text = (count * 20).ToString();
        }
        else if (GlobalGameHandler.LevelNo == 8)
        {
            // 20*0.00033 is 0.0066 a star, so the fill is 0.99 at the 150-star target.
            Health.fillAmount = ((count * 20) * 0.00033f);
            score.text = (count * 20).ToString();
        }
        else if (GlobalGameHandler.LevelNo == 9)
        {
            Health.fillAmount = ((count * 20) * 0.00033f);
            score.text = (count * 20).ToString();
        }
        else if (GlobalGameHandler.LevelNo == 10)
        {
            Health.fillAmount = ((count * 100) * 0.00005f);
            score.text = (count * 100).ToString();
        }
        else if (GlobalGameHandler.LevelNo == 11)
        {
            Health.fillAmount = ((count * 100) * 0.00005f);
            score.text = (count * 100).ToString();
        }
        else if (GlobalGameHandler.LevelNo == 12)
        {
            // 40*0.0001 is 0.004 a star, so the fill reaches 1 at 250. The score shows 40 points a
            // star, for example 10000 at 250 stars.
            Health.fillAmount = ((count * 40) * 0.0001f);
            score.text = (count * 40).ToString();
        }
        else if (GlobalGameHandler.LevelNo == 13)
        {
            Health.fillAmount = ((count * 40) * 0.0001f);
            score.text = (count * 40).ToString();
        }
        else if (GlobalGameHandler.LevelNo == 14)
        {
            Health.fillAmount = ((count * 40) * 0.0001f);
            score.text = (count * 40).ToString();
        }
        if (isJump)
        {
            Debug.Log(transform.localPosition.y);
            // The limit is checked on local y, but the move is in world space along the object's
            // up axis. The last step can go a little past 280.5.
            if (transform.localPosition.y <= 280.5f)
            {
                transform.position += transform.up * Time.deltaTime * speedJump;
            }
        }

        if (Time.timeScale != 0)
        {
            InstantiateTime -= Time.deltaTime;
            if (InstantiateTime <= 0)
            {
                // Resets to 8 s rather than the starting value, so every spawn after the first
                // comes 8 s apart.
                InstantiateTime = 8;
                SetPosition();
            }
        }
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        Debug.Log(coll.collider.name);
        // Names are compared exactly, including the "(Clone)" suffix Unity adds to objects made by
        // Instantiate. Renaming a prefab would stop it ending the level.
        if (coll.collider.name == "BottomCollider" || coll.collider.name == "Stone(Clone)" || coll.collider.name == "Stone 1(Clone)" || coll.collider.name == "Stone")
        {
            audioSource.PlayOneShot(clp1); //use PlayOneShot function so we can stack multiple sounds


            GlobalGameHandler.LevelOverFlag = true;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        Debug.Log("Trigger   " + coll.name);
        // A tagged star hides itself. An object named "Star1" hides its parent instead. Hiding
        // stops the same star counting again on a later trigger.
        if (coll.CompareTag("Star"))
        {
            count++;
            audioSource.PlayOneShot(clp); //use PlayOneShot function so we can stack multiple sounds
            coll.gameObject.SetActive(false);
        }
        else if (coll.name == "Star1")
        {
            count++;
            audioSource.PlayOneShot(clp);
            coll.transform.parent.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Clears isJump after t seconds of scaled time.
    /// </summary>
    IEnumerator jumpWait(float t)
    {
        yield return new WaitForSeconds(t);
        isJump = false;

    }
    /// <summary>
    /// Starts the upward movement, which continues until JumpControlRelease is called.
    /// </summary>
    public void JumpControl()
    {
        isJump = true;
    }
    public void JumpControlRelease()
    {
        isJump = false;
    }
}
