/*
 * Turns drag input from touchAim into a camera look rotation. The drag, scaled by TouchSensMult,
 * becomes mouseDirection. Sensitivities and optional noise then push target angles, and the
 * applied angles ease toward them. Yaw and pitch are clamped and applied to PlayerCamera on top of
 * this transform's starting rotation, plus a decaying stun offset. rotationDif and positionDif
 * expose the camera's change per frame.
 */
using UnityEngine;

public class TouchScreenController : MonoBehaviour
{


    // These variables are for adjusting how touch movements relate to character
    // look controls. Values were changed until they felt right
    public TouchScreenVal touchAim;
    public float minimumX = -360F;
    public float maximumX = 360F;
    public float minimumY = -60F;
    public float maximumY = 60F;
    public float delayMouse = 3f;
    float rotationX;
    float rotationY;
    float rotationXtemp;
    float rotationYtemp;
    public float noiseX = 0.1f;
    public float noiseY = 0.1f;
    float noisedeltaX;
    float noisedeltaY;
    Vector2 mouseDirection;
    public GameObject PlayerCamera;
    float breathHolderValtarget = 1;
    float breathHolderVal = 1;
    float stunY = 0;

    // These variables are for configuring touch screen movements for character look
    public float sensitivityXMult = 1f;
    public float sensitivityYMult = 1f;
    public float sensitivityX = 15f;
    public float sensitivityY = 15f;
    public float TouchSensMult = 0.05f;

    public bool Noise;

    Quaternion originalRotation;
    [HideInInspector]
    public Vector3 direction;
    [HideInInspector]
    public Vector3 rotationDif;
    [HideInInspector]
    public Vector3 positionDif;
    Vector3 lastRotation;
    Vector3 lastPosition;
    Vector3 localCameraPositionTemp;
    Quaternion localCameraRotationTemp;
    Vector3 localCameraRotationOffset;

    void Start()
    {
        originalRotation = transform.localRotation;
    }

    // Called at a fixed interval independent of framerate
    void FixedUpdate()
    {
    }

    // Called once per frame
    void Update()
    {
        // For touch controls
        Vector2 touchAimD = touchAim.OnDragDirection(true);
        Aim(new Vector2(touchAimD.x, -touchAimD.y) * TouchSensMult);
        //StunVal
        stunY += (0 - stunY) / (20);

        if (Noise)
        {
            // Random.Range(-10, 10) returns an int from -10 to 9, and /5 is integer division, so
            // the factor is -2, -1, 0 or 1. Noise moves a hundredth of the way toward that wobble
            // each frame, scaled by timeScale.
            noisedeltaX += (Mathf.Cos(Time.time) * Random.Range(-10, 10) / 5 * noiseX - noisedeltaX) / 100 * Time.timeScale;
            noisedeltaY += (Mathf.Sin(Time.time) * Random.Range(-10, 10) / 5 * noiseY - noisedeltaY) / 100 * Time.timeScale;
        }
        else
        {
            noisedeltaX = 0;
            noisedeltaY = 0;

        }

        // The temp values are target angles. Each frame the applied angle closes 1/delayMouse of
        // the gap, so with delayMouse 3 a 30° gap closes by 10°, then about 6.7°.
        rotationXtemp += mouseDirection.x * sensitivityX * sensitivityXMult + noisedeltaX * breathHolderVal;
        rotationYtemp += mouseDirection.y * sensitivityY * sensitivityYMult + noisedeltaY * breathHolderVal;
        rotationX += (rotationXtemp - rotationX) / delayMouse * Time.timeScale;
        rotationY += (rotationYtemp - rotationY) / delayMouse * Time.timeScale;
        // Reaching a full turn either way resets both the applied and the target yaw to 0.
        if (rotationX >= 360)
        {
            rotationX = 0;
            rotationXtemp = 0;
        }
        if (rotationX <= -360)
        {
            rotationX = 0;
            rotationXtemp = 0;
        }

        rotationX = ClampAngle(rotationX, minimumX, maximumX);
        rotationY = ClampAngle(rotationY, minimumY, maximumY);
        // Clamping the pitch target as well keeps it from running past the limits, so a reversed
        // drag at the limit takes effect at once.
        rotationYtemp = ClampAngle(rotationYtemp, minimumY, maximumY);
        Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
		Quaternion yQuaternion = Quaternion.AngleAxis(rotationY + stunY , Vector3.left);
		PlayerCamera.transform.localRotation =  originalRotation * xQuaternion * yQuaternion;
        // Eases a tenth of the way toward the Holdbreath value each frame, and it scales only the
        // noise.
        breathHolderVal += (breathHolderValtarget - breathHolderVal) / 10;
        // Raw Euler subtraction, so crossing 0/360 shows up as a jump near ±360.
        rotationDif = PlayerCamera.transform.rotation.eulerAngles - lastRotation;
        positionDif = PlayerCamera.transform.localPosition - lastPosition;
        lastRotation = PlayerCamera.transform.rotation.eulerAngles;
        lastPosition = PlayerCamera.transform.localPosition;
        return;


    }

    public void Holdbreath(float val)
    {
        breathHolderValtarget = val;

    }
    public void Stun(float val)
    {
        // Update then decays stunY by a twentieth each frame, so 10 becomes 9.5, then 9.025.
        stunY = val;
    }


    /// <summary>
    /// Wraps one turn into -360..360 before clamping, so 370 becomes 10.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }
    void OnGUI()
    {
        touchAim.Draw();
    }

    public void Aim(Vector2 direction)
    {
        mouseDirection = direction;
    }
}
