/*
 * Drives the player side of a car-and-robot game: Awake activates the character chosen by
 * GlobalGameHandler.playerNo, then hands control to Car through the static Target, and Update
 * moves, checks and reacts to whatever Target currently is. Each frame while the game runs
 * unpaused, Update records Target's pose, switches between the third-person and vehicle cameras,
 * and starts at most one delayed win or loss. Transformation is a chain: RobotTransformation shows
 * Transformer at the recorded pose, WaitForControl plays its clip after two seconds, and
 * ChangeTarget swaps in the car or robot when the clip ends. Most state is shared through statics
 * on GlobalGameHandler, RCCCarChange and BuutonFunctionHandler.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
	public GameObject Transformer, carSittingButton, RobotControl;

	public GameObject hand;

	public GameObject PlayerCam;

	public GameObject Car;

	/// <summary>
	/// True shows the hand object and turns off x-axis joystick input; Awake and Start both set it
	/// false, so play starts with x-axis input until ControlsChange flips it.
	/// </summary>
	private bool touchScreen = true;

	/// <summary>
	/// Static; while true, Update lifts Target each frame. RobotKick(2) sets it and waitforKick1
	/// clears it.
	/// </summary>
	public static bool IsJump = false;

	/// <summary>
	/// isup and isdown follow the fly buttons' press and release; isFly is set by FlyController and
	/// cleared by waitForFly.
	/// </summary>
	bool isup, isdown, isFly;

	public GameObject transformBtn, healthbar;
	/// <summary>
	/// The object that health checks, lifting, posing and the cached animator act on: Car,
	/// Transformer or players[0], depending on the transformation stage.
	/// </summary>
	public static GameObject Target;
	public EasyJoystick easyJoystick, easyJoystick1;

	/// <summary>
	/// True while the next transformation goes from car to robot; RobotTransformation flips it
	/// before ChangeTarget reads it.
	/// </summary>
	bool IsCar;
	public GameObject[] players;
	Animator targetAnimator;
	private Vector3 moveDirection = Vector3.zero;
	/// <summary>
	/// Copied from Target on every running, unpaused frame. Because copying continues while Target
	/// is Transformer, the car or robot is later placed where Transformer is at that time.
	/// </summary>
	Vector3 TargetPosition;
	Quaternion TargetRotation;

	void Awake()
	{
		touchScreen = false;
		// players[0] is hidden first and shown again only if playerNo is 0; a playerNo outside 0
		// to 3 activates no player.
		players [0].SetActive (false);
		Transformer.SetActive (false);

		healthbar.GetComponent<Slider> ().value = 100f;
		GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameStart;
		if (GlobalGameHandler.playerNo == 0) {
			players [0].SetActive (true);
			Target = players [0];
		} else if (GlobalGameHandler.playerNo == 1) {
			players [1].SetActive (true);
			Target = players [1];
		} else if (GlobalGameHandler.playerNo == 2) {
			players [2].SetActive (true);
			Target = players [2];
		} else if (GlobalGameHandler.playerNo == 3) {
			players [3].SetActive (true);
			Target = players [3];
		}
		easyJoystick.enableXaxis = false;

		 IsCar = true;
		 GlobalGameHandler.PizzaNo = 0;
		 GlobalGameHandler.LevelPauseFlag = false;
		 GlobalGameHandler.isTransform = false;
		 // Overrides the player chosen above, so play begins in the car while that player object
		 // stays active.
		 Target = Car; 
	}

	void Start ()
	{
		// Turning RobotControl off and on again runs the OnDisable and OnEnable handlers of its
		// components, if they have any.
		RobotControl.SetActive (false);
		RobotControl.SetActive (true);
		ControlsSelection ();
		IsJump = false;
		GlobalGameHandler.inCar = false;
		GlobalGameHandler.hitbyBullet = false;
		GlobalGameHandler.nearCar = false;
		touchScreen = false;
		GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameStart;
		// The animator is cached from the car, because Awake left Target as Car; ChangeTarget
		// caches it again each time the car or the robot takes over.
		targetAnimator = Target.GetComponent<Animator> ();
		GlobalGameHandler.locked = true;
		GlobalGameHandler.gunpicked = false;
		Transformer.GetComponent<Animation> ().enabled = false;
		Transformer.SetActive (false);

	}

	void ControlsSelection()
	{
		if (touchScreen) {
			easyJoystick.enableXaxis = false;
			hand.SetActive (true);
		}else {
			hand.SetActive (false);
			easyJoystick.enableXaxis = true; 
		}
	}

	public void ControlsChange()
	{
		touchScreen = !touchScreen;
		ControlsSelection ();
	}

	// Update is called once per frame
	void Update ()
	{
		try{
			// Any exception here is ignored so the rest of Update still runs, for example when
			// Target is the car and has no vThirdPersonMotor.
			if (Target.GetComponent<Invector.vThirdPersonMotor> ().currentHealth <= 0) {
				GlobalGameHandler.damage_player = 0f;
				GetComponent<RCCCarChange> ().carSittingButton.SetActive (false);
				foreach (var item in GetComponent<RCCCarChange> ().carControls) {
					item.SetActive (false);
				}
			}
		}catch{
		}
		if (IsJump) { 
			// The lift uses this object's up axis, not Target's, at 10 units per second; a
			// RobotKick(2) jump lasting 1.5 s rises about 15 units.
			moveDirection = transform.TransformDirection (Vector3.up);
			moveDirection *= 10;
			Target.transform.position += moveDirection * Time.deltaTime;
		}

		if (!GlobalGameHandler.LevelPauseFlag && GlobalGameHandler.gameState == GlobalGameHandler.GameState.GameStart) {
			Debug.Log ("Player no" + GlobalGameHandler.playerNo);
			TargetPosition = Target.transform.position;
			TargetRotation = Target.transform.rotation;
			// The isTransform guard stops T from restarting the chain mid-way; ChangeTarget clears
			// it.
			if (Input.GetKeyDown (KeyCode.T) && !GlobalGameHandler.isTransform) {
				RobotTransformation ();
			}
			try {
				if (Target.name == "Main_Car" && !GlobalGameHandler.LevelPauseFlag) {
					transformBtn.SetActive (true);
				} else {
					transformBtn.SetActive (false);
				}
			} catch {
			}
			// isOver lets only the first of the win or loss checks start its coroutine; each sets
			// its level flag three seconds later.
			if (GlobalGameHandler.LevelTargetCount <= 0 && !isOver) {
				isOver = true;
				StartCoroutine (waitforLevel ());
			}

			if (GlobalGameHandler.damage_player <= 0.0f && !isOver) {
				if (!GlobalGameHandler.inCar) {
				} else {
					// When the loss happens in a vehicle, the first child of the current vehicle
					// is activated.
					BuutonFunctionHandler.CarObject.transform.GetChild (0).gameObject.SetActive (true);
				}
				isOver = true;
				StartCoroutine (CheckLevel ());
			}
			// Outside the vehicle screen the third-person camera is used and this object's vehicle
			// cameras are off.
			if (!RCCCarChange.selectScreen) {
				PlayerCam.GetComponent<Camera> ().enabled = true;
				PlayerCam.GetComponent<v3rdPersonCamera> ().enabled = true;
				GetComponent<Camera> ().enabled = false;
				GetComponent<EVP.VehicleCameraController> ().enabled = false;
			} else {
				if (!RCCCarChange.bikeSelected) {
					try {
						PlayerCam.GetComponent<Camera> ().enabled = false;
						PlayerCam.GetComponent<v3rdPersonCamera> ().enabled = false;
						GetComponent<Camera> ().enabled = true;
						GetComponent<EVP.VehicleCameraController> ().enabled = true;
						GetComponent<EVP.VehicleCameraController> ().target = BuutonFunctionHandler.CarObject.transform;
						GetComponent<EVP.VehicleCameraController> ().targetFixedPosition = BuutonFunctionHandler.CarObject.transform;
						GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.distance = 15.25f;
						GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.height = 5.03f;
						GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.viewHeightRatio = 0.5f;
						GetComponent<EVP.VehicleCameraController> ().smoothFollowSettings.followVelocity = true;
					} catch {
					}

					// Once the level has ended, the early return also skips the fly up and down
					// movement below.
					if (GlobalGameHandler.LevelSuccessFlag || GlobalGameHandler.LevelOverFlag || GlobalGameHandler.LevelTimesUpFlag) {
						return;
					}

					// Car controls are re-enabled every frame only while the player is alive, no
					// horse is chosen and no transformation runs, so DisableAllControls in
					// RobotTransformation holds for the whole transformation.
					if (GlobalGameHandler.damage_player > 0 && !RCCCarChange.horseSelected && !GlobalGameHandler.isTransform) { 
						GetComponent<RCCCarChange> ().CarContorlEnabled (); 
					}  
					carSittingButton.SetActive (false); 
				} else {
					PlayerCam.GetComponent<Camera> ().enabled = false;
					PlayerCam.GetComponent<v3rdPersonCamera> ().enabled = false;
				}
			} 
		}

		// Held fly buttons move Target along its own axes: up at 10 units per second, down at 5.
		if (isup) {
			Debug.Log ("up");
			Target.transform.position += Target.transform.TransformDirection (Vector3.up * 10 * Time.deltaTime);
		}
		if (isdown) {
			Debug.Log ("down");
			Target.transform.position += Target.transform.TransformDirection (Vector3.down * 5 * Time.deltaTime);
		}

	}

	public void RobotTransformation ()
	{
		GlobalGameHandler.isTransform = true;
		// When a vehicle not named "Main Player" is selected, its RCC engine and control are
		// switched off and Transformer takes the recorded pose. Otherwise the same pose is raised
		// 4 units on Y.
		if (RCCCarChange.selectScreen && BuutonFunctionHandler.CarObject.transform.name != "Main Player") {
			BuutonFunctionHandler.CarObject.GetComponent<RCCCarControllerV2> ().canControl = false;
			BuutonFunctionHandler.CarObject.GetComponent<RCCCarControllerV2> ().runEngineAtAwake = false;
			BuutonFunctionHandler.CarObject.GetComponent<RCCCarControllerV2> ().engineRunning = false;
			Transformer.transform.position = TargetPosition;
			Transformer.transform.rotation = TargetRotation;	
			// Keeps the vehicle's heading, tipped -90 on X.
			Transformer.transform.rotation = Quaternion.Euler (new Vector3 (-90, Transformer.transform.eulerAngles.y, Transformer.transform.eulerAngles.z));
		} else {
			Transformer.transform.position = TargetPosition;
			Transformer.transform.rotation = TargetRotation;			
			Transformer.transform.rotation = Quaternion.Euler (new Vector3 (-90, Transformer.transform.eulerAngles.y, Transformer.transform.eulerAngles.z));		
			Transformer.transform.position = new Vector3 (TargetPosition.x, TargetPosition.y + 4f, TargetPosition.z);
		}
		GetComponent<RCCCarChange> ().DisableAllControls ();
		players [0].SetActive (false);
		Car.SetActive (false);
		Transformer.SetActive (true);
		// The value passed is IsCar before the flip: true plays the clip forward (car to robot),
		// false plays it backward.
		StartCoroutine (WaitForControl (IsCar)); 
		IsCar = !IsCar;
		Target = Transformer;
	}

	/// <summary>
	/// i picks the move: 0 kick, 1 punch, 2 jump attack, 3 special attack. Each one ends through
	/// waitforKick1 after its own delay.
	/// </summary>
	public void RobotKick (int i)
	{
		Debug.Log ("Target =" + Target);
		if (i == 0) {
			StartCoroutine (waitForKick (0.26f));
			targetAnimator.Play ("Kick");
			StartCoroutine (waitforKick1 (0.8f));
		} else if (i == 1) {
			GlobalGameHandler.isAttackedDoneOnce = false;
			StartCoroutine (waitForSec (0.26f));
			targetAnimator.Play ("Punch");
			StartCoroutine (waitforKick1 (0.5f));
		} else if (i == 2) {

			// The controller is disabled so the lift in Update can move Target directly;
			// waitforKick1 turns it back on after 1.5 s.
			Target.GetComponent<CharacterController> ().enabled = false;
			Target.GetComponent<CharacterController> ().Move (new Vector3 (transform.position.x, 10, transform.position.z + 0.05f));
			IsJump = true;
			targetAnimator.Play ("Attack");
			StartCoroutine (waitforKick1 (1.5f));
		} else if (i == 3) {
			// Only playerNo 1 resets the attack flag and marks the special attack as the ninja
			// one.
			if (GlobalGameHandler.playerNo == 1) {
				GlobalGameHandler.isAttackedDoneOnce = false;
				GlobalGameHandler.isSpecialAttackNinja = true;
				StartCoroutine (waitForSec (0.8f));
			}	
			Target.GetComponent<RobotController> ().FireSpecialAttack ();
			StartCoroutine (waitforKick1 (1.2f));
		}
	}

	IEnumerator waitForKick (float i)
	{
		yield return new WaitForSeconds (i);
	}

	IEnumerator waitForSec (float i)
	{
		yield return new WaitForSeconds (i);
	}

	/// <summary>
	/// Ends every move: after the delay it sets the Pistol or Rifle animator bool, stops the jump
	/// lift and re-enables Target's CharacterController.
	/// </summary>
	IEnumerator waitforKick1 (float i)
	{
		yield return new WaitForSeconds (i);
		if (GlobalGameHandler.pistolSelected) {
			targetAnimator.SetBool ("Pistol", true);
		} else {
			targetAnimator.SetBool ("Rifle", true);
		}
		IsJump = false;
		Target.GetComponent<CharacterController> ().enabled = true;
	}

	public void SetPostionCar ()
	{
		Target = Car;
		Car.transform.position = TargetPosition;
		Car.transform.rotation = TargetRotation;
		// Clearing X undoes the -90 tilt that Transformer was given and keeps the heading.
		Car.transform.rotation = Quaternion.Euler (new Vector3 (0, Car.transform.eulerAngles.y, Car.transform.eulerAngles.z));
		Car.SetActive (true);
		BuutonFunctionHandler.CarObject = Car;
		// Registers the car as the current vehicle, then runs CarSelectButton on RobotControl's
		// second child.
		RobotControl.transform.GetChild (1).gameObject.GetComponent<BuutonFunctionHandler> ().CarSelectButton ();
	}

	public void SetPostionRobot ()
	{
		Target = players [0].gameObject;
		players [0].transform.position = TargetPosition;
		players [0].transform.rotation = TargetRotation;
		players [0].transform.rotation = Quaternion.Euler (new Vector3 (0, Car.transform.eulerAngles.y, Car.transform.eulerAngles.z));
		RobotControl.transform.GetChild (1).gameObject.GetComponent<BuutonFunctionHandler> ().PlayerSelect ();
	}

	IEnumerator WaitForControl (bool IsCars)
	{
		yield return new WaitForSeconds (2f);
		if (IsCars) {
			Transformer.GetComponent<Animation> ().enabled = true;
			Transformer.GetComponent<Animation> ().Play ("Take 0011");
			Transformer.GetComponent<Animation> () ["Take 0011"].speed = 0.7f;
		} else {
			Transformer.GetComponent<Animation> ().enabled = true;
			Transformer.GetComponent<Animation> ().Play ("Take 0011");
			// Speed -1 with time set to the clip length plays the clip backward from its last
			// frame at full speed.
			Transformer.GetComponent<Animation> () ["Take 0011"].speed = -1f;
			Transformer.GetComponent<Animation> () ["Take 0011"].time = Transformer.GetComponent<Animation> () ["Take 0011"].length;
		}
		StartCoroutine (ChangeTarget ());
	}

	IEnumerator ChangeTarget ()
	{
		// Waits the clip's length at its speed (length / 0.7 to the robot, one length back to the
		// car), so the swap to car or robot happens only once the clip has finished.
		yield return new WaitForSeconds (Transformer.GetComponent<Animation> () ["Take 0011"].length / Mathf.Abs (Transformer.GetComponent<Animation> () ["Take 0011"].speed));
		Transformer.GetComponent<Animation> ().enabled = false;
		if (IsCar) {
			SetPostionCar ();
		} else {
			SetPostionRobot ();
		}
		// The animator is cached again for the new Target, because RobotKick and FlyController
		// play their states on it.
		targetAnimator = Target.GetComponent<Animator> ();
		GlobalGameHandler.isTransform = false;
	}

	IEnumerator CheckLevel ()
	{
		yield return new WaitForSeconds (3);
		GlobalGameHandler.LevelOverFlag = true;
	}

	public void FlyControlUpPress ()
	{
		isup = true;
	}

	public void FlyControlUpRelease ()
	{
		isup = false;
	}

	public void FlyControlDownPress ()
	{
		isdown = true;
	}

	public void FlyControlDownRelease ()
	{
		isdown = false;
	}

	/// <summary>
	/// Status 0 starts flying: joystick gravity is turned off and vertical speed goes from 15 to
	/// 50. Status 1 lands and restores the walking values. Other values do nothing.
	/// </summary>
	public void FlyController (int status)
	{
		if (status == 1) {
			targetAnimator.Play ("Land");
			isFly = false;
			easyJoystick.xAxisGravity = 100;
			easyJoystick.yAxisGravity = 100;
			easyJoystick.speed.x = 80;
			easyJoystick.speed.y = 15;
			GlobalGameHandler.isPlayerFlying = false;
			StartCoroutine (waitForFly (false));
		} else if (status == 0) {
			Debug.Log ("Flying");
			isFly = true;
			targetAnimator.Play ("Fly");
			easyJoystick.xAxisGravity = 0;
			easyJoystick.yAxisGravity = 0;
			easyJoystick.speed.x = 60;
			easyJoystick.speed.y = 50;
			GlobalGameHandler.isPlayerFlying = true;
			StartCoroutine (waitForFly (true));
		}
	}

	/// <summary>
	/// The branch is chosen by the isFly field, not the parameter: after flying it clears after 3
	/// s, after landing after 2 s.
	/// </summary>
	IEnumerator waitForFly (bool isfly)
	{
		if (isFly) {
			yield return new WaitForSeconds (3);
			isFly = false;
		} else {
			if (GlobalGameHandler.playerNo == 0) {
			}
			yield return new WaitForSeconds (2);
			isFly = false;
		}
	}

	/// <summary>
	/// Set by the first win or loss check in Update and never cleared here, so only one
	/// end-of-level coroutine starts.
	/// </summary>
	bool isOver;

	IEnumerator waitforLevel ()
	{
		yield return new WaitForSeconds (3);
		if (GlobalGameHandler.LevelTargetCount <= 0 && !GlobalGameHandler.LevelSuccessFlag) {
			GlobalGameHandler.LevelSuccessFlag = true;
		}
	}

	/// <summary>
	/// Hides the hand object five seconds after the coroutine starts.
	/// </summary>
	IEnumerator HandControl ()
	{
		yield return new WaitForSeconds (5f);	
		hand.SetActive (false);
	}
}
