// Stand-ins for the touch joystick, the car controller, the vehicle camera, the waypoint mover and
// the motorbike package that the scripts use (not those packages): only the members they call.
// The joystick and the cameras hold what the scripts set; the car's engine switches, and the
// waypoint mover stops and changes speed.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public bool enableXaxis = true;
    public float xAxisGravity, yAxisGravity;
    public Vector2 speed;
    public Transform XAxisTransform, YAxisTransform;
}

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl, runEngineAtAwake = true, engineRunning;

    public void KillOrStartEngine() => engineRunning = !engineRunning;
}

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
}

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target, targetFixedPosition;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

        [System.Serializable]
        public class SmoothFollowSettings
        {
            public float distance, height, viewHeightRatio;
            public bool followVelocity;
        }
    }
}

public class hoMove : MonoBehaviour
{
    public float speed = 10;
    public bool moving = true;

    public void Stop() => moving = false;
    public void ChangeSpeed(float value) => speed = value;
}

public class BikeControl : MonoBehaviour
{
    public bool activeControl;
}

public class BikeCamera : MonoBehaviour
{
    public Transform target, BikerMan;

    public void Start() { }
}
