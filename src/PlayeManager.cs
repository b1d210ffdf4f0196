/*
 * Handles a character's jump and camera switching from keyboard keys or UI calls. J or OnJumpPress
 * sets the static isJump, and Update then starts the Jump animation once. While the jump lasts,
 * Update disables the CharacterController and moves the transform along its local z axis each
 * frame. Releasing J or calling OnJumpRelease waits out the clip before returning to idle. K
 * cycles the main camera through three targets by message.
 */
using System.Collections;
using UnityEngine;
using Invector;



public class PlayeManager : MonoBehaviour {


    /// <summary>
    /// Static, so every instance and any other class share one jump flag.
    /// </summary>
    public static bool isJump;
    private bool isUp;
    Vector3 MoveDir = Vector3.zero;
    public float speed = 6.0F;
    public float gravity = 20.0F;
    public float jumpSpeed = 8.0F;
   
    int CamValue;
    public Material SecondDog;

	// Use this for initialization
	void Start () {
        isJump = false;
        // From level index 3 on, the skinned mesh of the polySurface1 child uses the SecondDog
        // material.
        if (GlobalGameHandler.LevelNo >= 3)
        {
            transform.Find("polySurface1").GetComponent<SkinnedMeshRenderer>().material = SecondDog;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.K))
        {
            Debug.Log("Change Camera");
            ChangeCameraFun();
            
        }

        if (Input.GetKeyDown(KeyCode.J))
        {
            isJump = true;
            Debug.Log("jump");
        }
        if(Input.GetKeyUp(KeyCode.J))
        {
            StartCoroutine(JumpWait());
            Debug.Log("jumpFalse");
        }

        // Both flags are needed, and isUp is set only by the block below, so on the first frame of
        // a jump the controller stays on and nothing moves.
        if (isJump && isUp)
        {
            GetComponent<CharacterController>().enabled = false;
            if (Time.timeScale != 0)
            {
                // Moves a fixed -1.4 units along local z per frame, not scaled by deltaTime, and
                // stops while timeScale is 0.
                transform.Translate(0f, 0f, -1.4f);
            }
            else
            {
                transform.Translate(0, 0, 0f);
            }
        }
        else
        {
            GetComponent<CharacterController>().enabled = true;
        }

        // LevelPauseFlag blocks the start of a jump; isUp keeps the clip from restarting while the
        // key is held.
        if (isJump && !GlobalGameHandler.LevelPauseFlag)
        {
            if (!isUp)
            {
                isUp = true;
                Debug.Log("Jump");
                transform.GetComponent<Animation>().CrossFade("Jump", 0.4f, PlayMode.StopAll);
                transform.GetComponent<Animation>().wrapMode = WrapMode.Once;
            }
           
        }
		
	}


	private IEnumerator JumpWait()
	{
		// Waits for the length of the Jump clip before clearing both flags, so the forward
		// movement lasts one clip.
		yield return new WaitForSeconds(transform.GetComponent<Animation>()["Jump"].length);
        
        GetComponent<Animation>().CrossFade("idle");
        isJump = false;
        isUp = false;
        Debug.Log("IsJump false");
	}
    private IEnumerator Waiting()
    {
        yield return new WaitForSeconds(0.001f);
        CharacterController controller = GetComponent<CharacterController>();
        if (controller.isGrounded) {
            // Down times speed gives (0,-6,0); then y is replaced by jumpSpeed, so the move is
            // (0,8,0) times deltaTime.
            MoveDir = Vector3.down;
            MoveDir *= speed;
            MoveDir.y = jumpSpeed;
            controller.Move(MoveDir * Time.deltaTime);
        }
        Debug.Log("Controller Move");
        
	}

    public void OnJumpPress(bool isJumpArgu)
    {
        isJump = isJumpArgu;
    }
    public void OnJumpRelease()
    {
        StartCoroutine(JumpWait());
    }

    public void ChangeCameraFun()
    {
        // CamValue runs 1, 2, 0, 1 and so on, so the first press sends ChangeTarget1;
        // SendMessageUpwards calls the method on the camera object and its parents.
        CamValue++;
        if (CamValue >= 3)
        {
            CamValue = 0;
        }

        if (CamValue == 0)
        {
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
        }
        else if (CamValue == 1)
        {
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget1");
        }
        else if (CamValue == 2)
        {
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget2");
        }
    }

}
