/*
 * A button toggles GlobalGameHandler.locked, and with it the TouchScreenController on
 * PlayerManager.Target. Locking disables touch input. Unlocking re-enables it and shows the hand
 * object for five seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
    //Unity objects
    public GameObject Camera;
    public GameObject hand;

    //Called when the cameraswitch button is pressed
    public void OnCameraSwitch()
    {
        if (GlobalGameHandler.locked == false)
        {
            GlobalGameHandler.locked = true;
            PlayerManager.Target.GetComponent<TouchScreenController>().enabled = false;
        }
        else if (GlobalGameHandler.locked == true)
        {
            GlobalGameHandler.locked = false;
            hand.SetActive(true);
            PlayerManager.Target.GetComponent<TouchScreenController>().enabled = true;
            // Each unlock starts its own five-second timer, and the hand is hidden when that timer
            // ends.
            StartCoroutine(handwait());
        }
    }

    IEnumerator handwait()
    {
        yield return new WaitForSeconds(5);
        hand.SetActive(false);
    }
}
