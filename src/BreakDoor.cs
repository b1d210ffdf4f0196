/*
 * When an object tagged PlayerKick first hits this door, the door hides the guide arrow, becomes a
 * free physics body and gets an impulse push. Unless the door is tagged Main Door, it also sets
 * the linked civilian running. The isCollide flag lets the kick take effect only once.
 */
using UnityEngine;
using System.Collections;

public class BreakDoor : MonoBehaviour
{

    public float pushForce;
    public Vector3 directionOfForce;
    public GameObject civillian;
    public GameObject arrow;

    private bool isCollide;

    /// <summary>
    /// Coroutine that raises GlobalGameHandler.LevelSuccessFlag once eight seconds have passed
    /// after it starts.
    /// </summary>
    IEnumerator waitforSeconds()
    {
        // Wait for 8 seconds
        yield return new WaitForSeconds(8);
        GlobalGameHandler.LevelSuccessFlag = true;
    }
		
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "PlayerKick" && !isCollide)
        {
            try
            {
                arrow.SetActive(false);
            }
            catch
            {
                Debug.Log("Arrow missing");
            }

            isCollide = true;
            // The box collider is switched off before the body turns dynamic. The impulse is
            // directionOfForce times pushForce, so a direction of (0,0,1) with pushForce 5 gives
            // an impulse of 5 along z.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<Rigidbody>().AddForce(directionOfForce * pushForce, ForceMode.Impulse);

            try
            {
                if (gameObject.tag != "Main Door")
                {
                    civillian.GetComponent<CivilianRunToDestination>().enabled = true;
                    civillian.GetComponent<Animator>().Play("Run");
                }
            }
            catch
            {
                Debug.Log("No Civillian");
            }
        }
   } 

}
