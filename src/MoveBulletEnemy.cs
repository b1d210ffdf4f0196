/*
 * Moves an enemy bullet forward in physics steps. On collision it damages the player, a horse or a
 * helicopter through Invector's vThirdPersonMotor and spawns sparks at each contact point. Hitting
 * an object tagged Enemy does not destroy it; any other hit does, and it also expires after four
 * seconds.
 */
using UnityEngine;

public class MoveBulletEnemy : MonoBehaviour
{

    public GameObject spark;
    public GameObject mainPlayer;

    public float movementSpeed = 30;
    // Use this for initialization
    void Awake()
    {
        // GameObject.Find looks up an active object named exactly Main Player once per bullet; the
        // result is null if that object is inactive or absent.
        mainPlayer = GameObject.Find("Main Player");
    }
    void Start()
    {
        Destroy(gameObject, 4);
    }

    void FixedUpdate()
    {
        // Moves in FixedUpdate by fixedDeltaTime, so each physics step covers movementSpeed (30)
        // times the fixed step.
        transform.position += transform.forward * Time.fixedDeltaTime * movementSpeed;
    }

    void OnCollisionEnter(Collision col)
    {
        Debug.Log("Player Health out = " + col.gameObject);
        // Player-tagged colliders count only while BuutonFunctionHandler.playerLeaveCar is false;
        // a collider named Main Player or tagged HeliCopter always counts.
        if ((col.collider.CompareTag("Player") && !BuutonFunctionHandler.playerLeaveCar) || col.collider.name=="Main Player" || col.collider.tag=="HeliCopter")
        {
            if (col.collider.name == "Main Player")
            {
                // Each hit takes 2 health from the motor on the hit object and plays its
                // hitreaction state.
                col.gameObject.GetComponent<Invector.vThirdPersonMotor>().currentHealth -= 2;
                col.gameObject.GetComponent<Animator>().Play("hitreaction");
            }



            if (col.collider.tag == "Player" && GlobalGameHandler.inCar == true)
            {
            }
            if (col.collider.CompareTag("Horse"))
            {
                // These branches damage the character held by PlayerManager.Target rather than the
                // hit object, and push the new value into its HUD health slider.
                PlayerManager.Target.GetComponent<Invector.vThirdPersonMotor>().currentHealth -= 10;
                PlayerManager.Target.GetComponent<Invector.vThirdPersonMotor>().hud.healthSlider.value = PlayerManager.Target.GetComponent<Invector.vThirdPersonMotor>().currentHealth;
            }
            if (col.collider.tag == "HeliCopter")
            {
                PlayerManager.Target.GetComponent<Invector.vThirdPersonMotor>().currentHealth -= 2;
                PlayerManager.Target.GetComponent<Invector.vThirdPersonMotor>().hud.healthSlider.value = PlayerManager.Target.GetComponent<Invector.vThirdPersonMotor>().currentHealth;
            }
            Debug.Log("Player Health in = " + col.gameObject);

            // Destroy is deferred to the end of the frame, so the checks below still run and may
            // spawn sparks for this same hit.
            Destroy(this.gameObject);

        }

        if(!(col.gameObject.CompareTag("Enemy")))
        {
            foreach (ContactPoint contact in col.contacts)
            {
                Instantiate(spark, contact.point, Quaternion.identity);
            }

            Destroy(gameObject);
        }
        else
        {
            foreach (ContactPoint contact in col.contacts)
            {
                Instantiate(spark, contact.point, Quaternion.identity);
            }
        }

        // Objects tagged Heli lose 25 health through EnemyHealthController; because they are not
        // tagged Enemy, the block above has already spawned one set of sparks for this hit.
        if (col.gameObject.CompareTag("Heli"))
        {
            foreach (ContactPoint contact in col.contacts)
            {
                Instantiate(spark, contact.point, Quaternion.identity);
            }
            col.gameObject.GetComponent<EnemyHealthController>().healthValue -= 25;
            Destroy(gameObject);
        }
    }

}
