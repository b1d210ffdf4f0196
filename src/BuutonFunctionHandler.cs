/*
 * Switches control between the on-foot player and the vehicle held in the static CarObject, which
 * may be a car, horse, bike or helicopter. Awake finds the shared select buttons by name and hides
 * the leave buttons. Start then hides the select buttons, assigns the inspector car to CarObject
 * and enters it through CarSelectButton, so CarObject must be set before any select method runs.
 * The vehicle select methods write the same static flags on GlobalGameHandler and RCCCarChange and
 * point a camera or joystick at CarObject. PlayerSelect reverses this according to CarObject's
 * tag.
 */
using UnityEngine;


public class BuutonFunctionHandler : MonoBehaviour{
    public GameObject player;
    public GameObject HeliLeaveButton;
    public GameObject BikeLeaveButton;
    public GameObject Transformer;
    public GameObject car;//-------------maincar--------------
    /// <summary>
    /// The vehicle that every select and leave method acts on; Awake resets it to null and Start
    /// sets it from car.
    /// </summary>
    public static GameObject CarObject;

    public static GameObject carButton;
    public static GameObject HelicopterButton;
    public static GameObject BikeInBtn;
    public GameObject scriptReferenceVariable;

    /// <summary>
    /// True while the player is on foot; the vehicle select methods clear it and PlayerSelect sets
    /// it.
    /// </summary>
    public static bool playerLeaveCar = true;

    public GameObject BikeCam;
    public GameObject Transformation;

    public EasyJoystick easy_JoyStick;
    public EasyJoystick easy_JoyStick2;
    public RCCCarChange rccCarChange;

    void Awake()
    {

        Debug.Log(gameObject.name);
        playerLeaveCar = true;
        CarObject = null;
        // The buttons are looked up while they are still active, because GameObject.Find skips
        // inactive objects; they are hidden only afterwards, in Start.
        carButton = GameObject.Find("Car_select");
        HelicopterButton = GameObject.Find("Heli_select");
        BikeInBtn = GameObject.Find("Bike_select");

        HeliLeaveButton.SetActive(false);
        BikeLeaveButton.SetActive(false);
    }
    void Start()
    {
        carButton.SetActive(false);
        HelicopterButton.SetActive(false);
        BikeInBtn.SetActive(false);
        Transformation.SetActive(false);

        easy_JoyStick2.gameObject.SetActive(false);


        CarObject = car;
        // Entering the car here means the level begins with the player driving.
        CarSelectButton();
    }

    public void CarSelectButton()
    { 
        Transformer.SetActive(false);
        // A car that still carries both hoMove and TyerRotation is made player-driven: its first
        // child is hidden, hoMove is stopped, both scripts are destroyed and the RCC controller is
        // enabled. If only one of the two scripts is present, none of this happens.
        if (CarObject.GetComponent<hoMove>() != null && CarObject.GetComponent<TyerRotation>() != null)
        {
            CarObject.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            CarObject.GetComponent<hoMove>().Stop();
            Destroy(CarObject.GetComponent<hoMove>());
            Destroy(CarObject.GetComponent<TyerRotation>());
            CarObject.GetComponent<RCCCarControllerV2>().enabled = true;
            Debug.Log("detection false");
           
        }

        GlobalGameHandler.inCar = true;
        // PlayerSelect checks this Player tag to stop the RCC controller when the player leaves.
        CarObject.tag = "Player";
        playerLeaveCar = false;
        RCCCarChange.carSelectButton = true;
        RCCCarChange.selectScreen = true;
        RCCCarChange.hulkSelected = false;
        RCCCarChange.horseSelected = false;

        // Only the object named Main_Car shows the transformation button; any other car shows the
        // sitting button instead.
        if (CarObject.name == "Main_Car")
        {
            Transformation.SetActive(true);
            rccCarChange.carSittingButton.SetActive(false);
        }
        else
        {
            rccCarChange.carSittingButton.SetActive(true);
            Transformation.SetActive(false);
        }

        GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = CarObject.transform;
        CarObject.GetComponent<RCCCarControllerV2>().canControl = true;
        CarObject.GetComponent<RCCCarControllerV2>().KillOrStartEngine();
    }

    public void HorseSelected() {
        // The child indices follow the horse's hierarchy: child 3's child 1 and child 0 are shown
        // here, and PlayerSelect hides the same paths for tag Horse.
        CarObject.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
        CarObject.transform.GetChild(0).gameObject.SetActive(true);

        player.SetActive (false);
        GlobalGameHandler.inCar = true;
        playerLeaveCar = false;
        RCCCarChange.carSelectButton = true;
        RCCCarChange.selectScreen = true;
        RCCCarChange.hulkSelected = false;
        RCCCarChange.horseSelected = true;
        easy_JoyStick.XAxisTransform = CarObject.transform;
        easy_JoyStick.YAxisTransform = CarObject.transform;

        GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = CarObject.transform;

    }

    public void BikeSelected() {
        player.SetActive(false);
        BikeInBtn.SetActive(false);
        GlobalGameHandler.inCar = true;
        playerLeaveCar = false;
        RCCCarChange.carSelectButton = true;
        RCCCarChange.selectScreen = true;
        RCCCarChange.hulkSelected = false;
        RCCCarChange.horseSelected = false;
        RCCCarChange.bikeSelected = true;
        BikeLeaveButton.SetActive(true);
        // The object at child 0's child 3 is shown here, and PlayerSelect hides the same path for
        // tag Bike.
        CarObject.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
        CarObject.GetComponent<BikeControl>().activeControl = true;
        CarObject.GetComponent<BikeControl>().enabled = true;
        BikeCam.GetComponent<BikeCamera>().target = CarObject.transform;
        BikeCam.GetComponent<BikeCamera>().BikerMan = CarObject.transform.GetChild(1);
        BikeCam.GetComponent<BikeCamera>().Start();
        

    }
    public void HeliCopterSelected() {
        player.SetActive (false);
        GlobalGameHandler.inCar = true;
        playerLeaveCar = false;

        RCCCarChange.carSelectButton = true;
        RCCCarChange.selectScreen = true;
        RCCCarChange.hulkSelected = false;
        // horseSelected is set true here, as in HorseSelected; PlayerSelect clears it.
        RCCCarChange.horseSelected = true;
        HeliLeaveButton.SetActive (true);
        HelicopterButton.SetActive(false);
        easy_JoyStick.XAxisTransform = CarObject.transform;
        easy_JoyStick.YAxisTransform = CarObject.transform;

        // A helicopter gets zero gravity on the first joystick, its own second joystick, the
        // sibling at index 2 shown and gravity off on its rigidbody. Any other tag gets gravity
        // 100 on both axes of the first joystick.
        if (CarObject.transform.CompareTag("HeliCopter")) {
            easy_JoyStick.xAxisGravity = 0.0f;
            easy_JoyStick.yAxisGravity = 0.0f;
            easy_JoyStick2.XAxisTransform = CarObject.transform;
            easy_JoyStick2.YAxisTransform = CarObject.transform;
            easy_JoyStick2.gameObject.SetActive(true);
            easy_JoyStick2.gameObject.transform.parent.GetChild(2).gameObject.SetActive(true);
            CarObject.GetComponent<Rigidbody>().useGravity = false;

        } else {
            easy_JoyStick.xAxisGravity = 100.0f;
            easy_JoyStick.yAxisGravity = 100.0f;
        }

        GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().enabled = true;
        GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = CarObject.transform;
    }
    public void PlayerSelect() {
        Transformer.SetActive(false);
        GlobalGameHandler.inCar = false;
        player.SetActive(true);
        HeliLeaveButton.SetActive(false);
        BikeLeaveButton.SetActive(false);

        RCCCarChange.carSelectButton = false;
        playerLeaveCar = true;
        RCCCarChange.selectScreen = false;
        RCCCarChange.hulkSelected = true;
        RCCCarChange.bikeSelected = false;
        // Gravity is restored for every vehicle, which undoes the helicopter case in
        // HeliCopterSelected.
        CarObject.GetComponent<Rigidbody>().useGravity = true;
        if (CarObject.transform.CompareTag("Horse"))
        {
            CarObject.transform.GetChild(3).GetChild(1).gameObject.SetActive(false);
            CarObject.transform.GetChild(0).gameObject.SetActive(false);
        } else if (CarObject.transform.CompareTag("Bike"))
        {
            CarObject.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
            CarObject.GetComponent<BikeControl>().activeControl = false;
            CarObject.GetComponent<BikeControl>().enabled = false;
        }

        // Tag Player marks a car entered through CarSelectButton; its controller loses control and
        // its engine is marked as not running.
        if (CarObject.transform.CompareTag("Player"))
        {
            CarObject.GetComponent<RCCCarControllerV2>().canControl = false;
            CarObject.GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
            CarObject.GetComponent<RCCCarControllerV2>().engineRunning = false;
        }
        rccCarChange.carSittingButton.SetActive(false);
        Transformation.SetActive(false);
        // The second joystick and its index-2 sibling are hidden whichever vehicle was left.
        easy_JoyStick2.gameObject.SetActive(false);
        easy_JoyStick2.gameObject.transform.parent.GetChild(2).gameObject.SetActive(false);
        RCCCarChange.horseSelected = false;
    }
}
