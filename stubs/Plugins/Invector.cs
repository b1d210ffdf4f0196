// Stand-in for the third-person controller package that the scripts use (not the package): only
// the members they call, holding the values that the scripts read and write.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Invector
{
    public class vCharacter : MonoBehaviour
    {
        public float currentHealth;
    }

    public class vThirdPersonMotor : vCharacter
    {
        public vHUDController hud;
    }

    public class v_AIMotor : vCharacter
    {
        public float minDetectDistance, maxDetectDistance, distanceToLostTarget;
    }

    public class v_AISphereSensor : MonoBehaviour
    {
        public List<Transform> targetsInArea = new List<Transform>();
    }
}

public class vHUDController : MonoBehaviour
{
    public Image damageImage;
    public Color flashColour;
    public Slider healthSlider;
}

public class v3rdPersonCamera : MonoBehaviour { }

public class vMeleeWeapon : MonoBehaviour
{
    public vDamage damage = new vDamage();
}

[System.Serializable]
public class vDamage
{
    public int value;
}
