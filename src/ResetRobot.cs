/*
 * Drives vertical flight from a slider whose value 5 means neutral. Above 5 the object rises.
 * Below 5 it sinks until it reaches the ground or a height floor, and then the slider snaps back
 * to 5. The objects in nos are shown while flying. The joystick's axis gravity is zeroed in flight
 * and set to 100 on landing. ResetVehicle separately levels and lifts the Rigidbody.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
public class ResetRobot : MonoBehaviour
{
    private Rigidbody m_rigidbody;
    public GameObject[] nos;
    public Slider flyngControl;
    public GameObject RayControl;
    public EasyJoystick joyStick;

    /// <summary>
    /// Hides every object in nos and puts the slider at the neutral 5 before any Update runs.
    /// </summary>
    void Awake()
    {
        foreach (GameObject no in nos)
        {
            no.SetActive(false);
        }
        flyngControl.value = 5;
    }
    // Use this for initialization
    void Start ()
    {
        flyngControl.value = 5;
        // m_rigidbody is used only by ResetVehicle, so that call needs Start to have run first.
        m_rigidbody = transform.GetComponent<Rigidbody>();
    }

    private bool isGround;
    public float speed = 5f;
    // Update is called once per frame
    void Update ()
    {
        CharacterController playerObj = this.GetComponent<CharacterController>();
        // At exactly 5 the joystick's axis gravity is zeroed and nothing moves this frame.
        if (flyngControl.value == 5)
        {
            joyStick.xAxisGravity = 0;
            joyStick.yAxisGravity = 0;
            return;
        }
        
        if (flyngControl.value > 5 )
        {
            // Climbing stops at a local height of 49.99, but the slider keeps its value, so the
            // robot holds there.
            if (transform.localPosition.y >= 49.99f)
            {
                return;
            }
            foreach (var no in nos)
            {
                no.SetActive(true);
            }
            joyStick.xAxisGravity = 0;
            joyStick.yAxisGravity = 0;
            // Rising speed is the slider value times 8 units per second, so a value of 7 gives 56.
            transform.Translate(Vector3.up * (flyngControl.value * 8f) * Time.deltaTime);
        }
        else if (flyngControl.value < 5 && !RayControl.GetComponent<PlayerRayController>().isGroundedd )
        {
            // Descent needs PlayerRayController's isGroundedd to be false, a local height of at
            // least 13.4 and an ungrounded CharacterController. It runs at (5 − value) × 16 units
            // per second, so a value of 3 gives 32. Otherwise the flight ends and everything
            // returns to the neutral state.
            if (transform.localPosition.y >= 13.4f && !playerObj.isGrounded)
                transform.Translate(Vector3.down * ((5f - flyngControl.value) * 16f) * Time.deltaTime);
            else
            {
                foreach (var no in nos)
                {
                    no.SetActive(false);
                }
                joyStick.xAxisGravity = 100;
                joyStick.yAxisGravity = 100;
                flyngControl.value = 5;
                return;
            }
        }
    }

    // For example when you reset the level
    public void ResetVehicle()
    {
        // Keeps only the yaw, clearing pitch and roll, then lifts the body 1.6 units and stops all
        // linear and angular motion.
        Vector3 targetRotation = transform.localEulerAngles;
        m_rigidbody.MoveRotation(Quaternion.Euler(0f, targetRotation.y, 0));
        m_rigidbody.MovePosition(m_rigidbody.position + Vector3.up * 1.6f);

        m_rigidbody.velocity = Vector3.zero;
        m_rigidbody.angularVelocity = Vector3.zero;
    }
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
       
    }
    private void OnCollisionEnter(Collision col)
    {
        Debug.Log("Collision    " + col.collider.name);
    }
}
