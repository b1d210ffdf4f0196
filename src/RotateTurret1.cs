/*
 * Turns an AI enemy into a shooter once the player comes near. Within initialDetectDistance it
 * widens the v_AIMotor detection ranges to 60 and adds the player to the sphere sensor's targets.
 * After that, it shoots while the player is within ShootDistance and the main player's health is
 * above zero. It then faces the player, sets isShooting and fires from every BulletPos each time
 * the timer runs out.
 */
using UnityEngine;
using Invector;
using Random = UnityEngine.Random;
public class RotateTurret1 : MonoBehaviour {

    v_AISphereSensor sphereSensor;
    public v_AIMotor aiMotor;
    public vCharacter Enemy;
    public Transform player;
    public GameObject mainplayer;
    public GameObject EnemyBulletDefault;
    public GameObject[] BulletPos;

    public float ShootDistance = 36f;
	public float initialDetectDistance = 25f;
	public float timer = 1.2f;
    bool lastBullet;

    void Awake()
    {
		sphereSensor = GetComponentInChildren<v_AISphereSensor> ();	
    }

	void BulletInstaniate()
	{
		foreach (GameObject BP in BulletPos)
		{
			Instantiate(EnemyBulletDefault, BP.transform.position, BP.transform.rotation);
			// After the first volley the timer restarts at 1 second, so only the first shot waits
			// 1.2.
			timer = 1f;
		}
	}

	void EnemyShoot()
	{
		BulletInstaniate();
	}

	// Use this for initialization
	void Start () {
		if (player == null) {
			// Falls back to the object named Main Player when none is assigned in the Inspector.
			player = GameObject.Find ("Main Player").transform;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (player.gameObject.activeSelf == false) {
			
			return;
		}


        // A maxDetectDistance of 60 marks the enemy as alerted. It keeps this block from running
        // again, and the shooting check below requires it.
        if (Vector3.Distance(this.transform.position, player.position) <= initialDetectDistance
		    &&aiMotor.maxDetectDistance !=60f)
            {
				aiMotor.minDetectDistance = 60f;
				aiMotor.maxDetectDistance = 60f;
				aiMotor.distanceToLostTarget = 60f;
                sphereSensor.targetsInArea.Add(player);
               
            }

        
        // Any exception in the shooting block, such as a missing component, is caught and logged,
        // so Update carries on next frame.
        try { 
		if (Vector3.Distance(this.transform.position, player.position) <= ShootDistance && aiMotor.maxDetectDistance==60f &&
			mainplayer.GetComponent<vThirdPersonMotor>().currentHealth > 0)
		{
			gameObject.GetComponent<Animator>().SetBool("isShooting", true);
			transform.LookAt(player);
			timer -= Time.deltaTime;
			if (timer <= 0)
			{

				// A dead enemy still aims and counts down, but does not fire.
				if(Enemy.currentHealth>0)
				EnemyShoot();
			}
		}
        else {

            gameObject.GetComponent<Animator>().SetBool("isShooting", false);
        }
        }
        catch
        {

            Debug.Log("error");
           
            
        }

    }
}
