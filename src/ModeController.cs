/*
 * Shows one of the Modes panels at a time, hiding every panel at Start and on each switch. It
 * toggles the panels of the MainMenuController on the same GameObject, so that component must be
 * present.
 */
using UnityEngine;

public class ModeController : MonoBehaviour {
    public GameObject[] Modes;
    /// <summary>
    /// Index of the shown Modes panel, or -1 when none is shown.
    /// </summary>
    public int mode = -1;
	// Use this for initialization
	void Start () {


        foreach (GameObject obj in Modes)
        {
            obj.SetActive(false);
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void BackToModeSelection()
    {
        mode = -1;
        this.GetComponent<MainMenuController>().MainMenuPanal.SetActive(false);
        this.GetComponent<MainMenuController>().ModeSelection.SetActive(true);
        foreach (GameObject obj in Modes)
        {
            obj.SetActive(false);
        }
    }

    public void SelectModeNo(int mod)
    {
        this.GetComponent<MainMenuController>().ModeSelection.SetActive(false);
        // Logs the previous mode, because mode is assigned only after this line.
        Debug.Log("Mode No   " + mode);
        mode = mod;
        foreach (GameObject obj in Modes)
        {
            obj.SetActive(false);
        }
        // mod must be a valid index into Modes, or this throws IndexOutOfRangeException.
        Modes[mode].SetActive(true);
        
	}
}
