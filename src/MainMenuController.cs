/*
 * Drives the main menu scene: it switches among the main menu, mode selection, exit and loading
 * panels, shows each level button as locked or open from the saved LevelOpen count, and loads the
 * chosen level. Awake normalizes LevelOpen and loads ads before Start reads that value through
 * LevelControl to lay out the level buttons. A level button press checks LevelOpen, stores the
 * zero-based level in GlobalGameHandler.LevelNo and loads the Mission scene. It also sets the
 * static isBack, so the next visit to this scene shows an interstitial.
 * GlobalGameHandler.gameState records which panel is up, so Escape opens the exit panel only from
 * the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MainMenuController : MonoBehaviour
{
    public GameObject MainMenuPanal;
    public GameObject ModeSelection;
    public GameObject ExitPanal;
    public GameObject Loading;

    /// <summary>
    /// Parallel arrays indexed by level: entry i of each is the open and the locked look of level
    /// i+1, so LevelControl needs LockLevels to be at least as long as UnLockLevels.
    /// </summary>
    public GameObject[] UnLockLevels;
    public GameObject[] LockLevels;


    public GameObject[] ModeSprits;

    #region Privates
    /// <summary>
    /// Zero-based level index handed to GlobalGameHandler.LevelNo by SelectLevel; the button for
    /// level N stores N-1 here.
    /// </summary>
    int SelectLevelNo;

    #endregion

    bool exitAds = false;
    public static bool isExit;
    public Button[] unlockPlayers;
    // Use this for initialization
    void Start()
    {
        Debug.Log(PlayerPrefs.GetInt("UnlockPlayer"));
        exitAds = false;

        Loading.SetActive(false);
        MainMenuPanal.SetActive(true);
        ModeSelection.SetActive(false);
        ExitPanal.SetActive(false);
        GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnMainMenu;
        LevelControl();
        
            // isBack is static, so it survives the scene load; SelectLevel sets it before leaving,
            // so coming back from a level shows the interstitial, while the first launch does not.
            if (isBack == true)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            }
        

        MoPubAds.showBanner();
    }
    void Awake()
    {
        // Time.timeScale is static and persists across scene loads, so any other value left by a
        // previous scene is reset to normal speed here.
        Time.timeScale = 1;
        // Clamps the saved progress: a missing or non-positive LevelOpen becomes 1 so that level 1
        // is open, and any value above 11 is set to 10.
        if (PlayerPrefs.GetInt("LevelOpen") <= 0)
        {
            PlayerPrefs.SetInt("LevelOpen", 1);
        }
        if (PlayerPrefs.GetInt("LevelOpen") > 11)
        {
            PlayerPrefs.SetInt("LevelOpen", 10);
        }
        SelectLevelNo = 0;

        foreach (GameObject levelObj in ModeSprits)
        {
            levelObj.GetComponent<Button>().interactable = false;
        }

        // Loading here means the interstitials are requested before Start, Escape or the back
        // button call showAd.
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.loadAd(MoPubAds._interstitialOnExit);
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Acts only from the main menu state; switching to GameOnExit at once means further
            // Escape presses do nothing until OnExitNoButtonPress restores GameOnMainMenu.
            if ((GlobalGameHandler.gameState == GlobalGameHandler.GameState.GameOnMainMenu))
            {
                GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnExit;

                // The exit interstitial is shown only when the exit panel is not already visible.
                if (!ExitPanal.activeSelf)
                {
                    MoPubAds.showAd( MoPubAds._interstitialOnExit);
                }
                ExitPanal.SetActive(true);
                MainMenuPanal.SetActive(false);
            }
        }
    }

    public static bool isBack = false;
    public void OnPlayButtonPress()
    {

        GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnLevelSelection;
        MainMenuPanal.SetActive(false);
        ModeSelection.SetActive(true);

     
        LevelControl();
    }
    public void OnFeedbackButtonPress()
    {
        SendFeedbackMail();
    }
    public void OnMoreAppsButtonPress()
    {
        AGameUtils.moreAppsLink();
    }

    public void LevelSelectButtonPress(Button uiButton)
    {

        // The button's GameObject name must be its level number as text; Convert.ToInt32 throws
        // FormatException for any other text.
        int Levelval = System.Convert.ToInt32(uiButton.name);
        Debug.Log(Levelval);

        // Level 1 is always playable; level N needs LevelOpen of at least N, the levels that
        // LevelControl shows open, e.g. with LevelOpen 3, level 3 loads and level 4 returns.
        if (Levelval != 1)
        {
            if (PlayerPrefs.GetInt("LevelOpen") < Levelval)
            {
                return;
            }

        }

        // A button named 3 gives SelectLevelNo 2.
        SelectLevelNo = Levelval - 1;
        SelectLevel();
    }

    public void SelectLevel()
    {
        ModeSelection.SetActive(false);
        Loading.SetActive(true);
        GlobalGameHandler.LevelNo = SelectLevelNo;
        // Setting isBack makes Start show the interstitial when this menu scene is loaded again.
        isBack = true;
        isExit = true;
       Application.LoadLevel("Mission");
    }
    public void PlayerSelection()
    {
    }

    public void BackPlayerSelection()
    {
        ModeSelection.SetActive(true);
    }

    public void EnviornmentSelection()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene(1);
    }

    public void BackEnviornmentSelection()
    {
    }

    /// <summary>
    /// Returns from mode selection to the main menu and shows the exit interstitial.
    /// </summary>
    public void OnBackButtonPress()
    {
        GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnMainMenu;
        MainMenuPanal.SetActive(true);
        ModeSelection.SetActive(false);

        MoPubAds.showAd(MoPubAds._interstitialOnExit);
    }

    /// <summary>
    /// Copies 0 to 3 into GlobalGameHandler.playerNo; any other number leaves the previous value
    /// unchanged.
    /// </summary>
    public void PlayerNo(int number)
    {
        if (number == 0)
        {
            GlobalGameHandler.playerNo = 0;
        }
        else if (number == 1)
        {
            GlobalGameHandler.playerNo = 1;
        }
        else if (number == 2)
        {
            GlobalGameHandler.playerNo = 2;
        }
        else if (number == 3)
        {
            GlobalGameHandler.playerNo = 3;
        }
        PlayerSelection();
    }

    /// <summary>
    /// 0 and 1 are stored as given; every other number, including negatives, becomes 2, and then
    /// scene index 1 is loaded.
    /// </summary>
    public void EnviornmentNo(int number)
    {
        if (number == 0)
        {
            GlobalGameHandler.envSelection = 0;
        }
        else if (number == 1)
        {
            GlobalGameHandler.envSelection = 1;
        }
        else
        {
            GlobalGameHandler.envSelection = 2;
        }
        EnviornmentSelection();
    }
    /// <summary>
    /// First marks every level locked, then opens the first LevelOpen entries; with LevelOpen 3,
    /// indices 0 to 2 show open and the rest stay locked. The second loop runs up to LevelOpen, so
    /// both arrays need at least that many entries, up to 11 after the clamp in Awake.
    /// </summary>
    public void LevelControl()
    {
        for (int i = 0; i < UnLockLevels.Length; i++)
        {
            UnLockLevels[i].SetActive(false);
            LockLevels[i].SetActive(true);
        }
        Debug.Log("Level Open " + PlayerPrefs.GetInt("LevelOpen"));
        for (int j = 0; j < PlayerPrefs.GetInt("LevelOpen"); j++)
        {
            LockLevels[j].SetActive(false);
            UnLockLevels[j].SetActive(true);
        }
    }
    public void OnExitNoButtonPress()
    {
        GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnMainMenu;
        MainMenuPanal.SetActive(true);
        ExitPanal.SetActive(false);
    }

    public void OnExitYesButtonPress()
    {
        Application.Quit();
    }

    public void SendFeedbackMail()
    {
        AGameUtils.rateUsLink();
    }
}
