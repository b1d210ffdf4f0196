/*
 * Shows the mission briefing before a level. It picks a day or night skybox, shows ads, then types
 * the level's mission text one character at a time with a sound for each. Start chooses the
 * mission from GlobalGameHandler.LevelNo and starts the typing coroutine. The typing coroutine
 * keeps calling missionOne until the text is done. Back and OnButtonOK both stop the typing, hide
 * the panel, start a fade and load a scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AnimSceneController : MonoBehaviour
{


    /// <summary>
    /// Red, blue, green and alpha values for day and night, each kept in its own nested class so
    /// they can be edited in the Inspector.
    /// </summary>
    [Serializable]
    public class AmbientColors
    {
        [Serializable]
        public class ColorDay
        {
            public float r1;
            public float b1;
            public float g1;
            public float a1;
        }
        [Serializable]
        public class ColorNight
        {
            public float r2;
            public float b2;
            public float g2;
            public float a2;
        }
        public ColorDay colorDay;
        public ColorNight colorNight;
    }

    public AmbientColors ambientColors;

    public Material daySky;
    public Material nightSky;
    public GameObject missionPanel;
    public GameObject loadingPanel;
    public Text missionText;
    public string mission1;
    public AudioClip clip,btnPress;
    /// <summary>
    /// isMissionTyping is true once the whole mission text has been shown, which ends the typing
    /// loop. isFade stays true for the first 0.55 s after OnFade.
    /// </summary>
    public bool isMissionTyping, isFade;
    int lvlNo;
    void Awake()
    {
        missionText.text = string.Empty;
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
        MoPubAds.showBanner();
    }
    void Start()
    {
        // An envSelection of 0 picks the day sky; any other value picks the night sky.
        if (GlobalGameHandler.envSelection == 0)
            RenderSettings.skybox = daySky;

        else
            RenderSettings.skybox = nightSky;
        // LevelNo starts at 0, but the mission table below starts at 1.
        lvlNo = GlobalGameHandler.LevelNo + 1;

        Time.timeScale = 1f;
       
        Starter();
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);

    }

    public void Starter()
    {
        missionPanel.SetActive(true);


        // Only values 1 to 10 set a mission. Any other level leaves the panel open with empty text
        // and no typing.
        if (lvlNo == 1)
        {
            mission1 = "Find and defeat the sci fi evil enemies!";
            StartMissionMessage(0.1f, mission1);

        }
        if (lvlNo == 2)
        {
            mission1 = "Defeat all enemies, watch out for the helicopters!";
            StartMissionMessage(0.1f, mission1);

        }
        if (lvlNo == 3)
        {
            mission1 = "Kill the enemies, use helicopter if need be!";
            StartMissionMessage(0.1f, mission1);

        }
        if (lvlNo == 4)
        {
            mission1 = "Kill 6 enemies or more!";
            StartMissionMessage(0.1f, mission1);


        }
        if (lvlNo == 5)
        {
            mission1 = "Kill remaining enemies and helicopters";
            StartMissionMessage(0.1f, mission1);

        }
        if (lvlNo == 6)
        {
            mission1 = "Kill 4 enemies!";
            StartMissionMessage(0.1f, mission1);


        }
        if (lvlNo == 7)
        {
            mission1 = "Defeat the flying helicopters and the enemies!";
            StartMissionMessage(0.1f, mission1);


        }
        if (lvlNo == 8)
        {
            mission1 = "Kill all enemies and use cars or helicopter to reach your destination!";
            StartMissionMessage(0.1f, mission1);


        }
        if (lvlNo == 9)
        {
            mission1 = "Kill all enemies use weapons for your assistance!";
            StartMissionMessage(0.1f, mission1);


        }
        if (lvlNo == 10)
        {
            mission1 = "Defeat the evil group of sci fi enemies!";
            StartMissionMessage(0.1f, mission1);


        }
    }

    /// <summary>
    /// StopAllCoroutines cancels any typing already running before the new one starts.
    /// </summary>
    public void StartMissionMessage(float showtime, string str)
    {
        
        StopAllCoroutines();
        isMissionTyping = false;
        StartCoroutine(MissionCorutine(showtime, str));
    }
    /// <summary>
    /// Each pass waits t seconds, plays the clip, adds one character, then starts a new copy of
    /// itself. For "Kill 4 enemies!" (15 characters) at 0.1 s, it runs 16 passes, about 1.6 s. The
    /// clip plays 16 times, because the last pass only sets the done flag.
    /// </summary>
    IEnumerator MissionCorutine(float t, string str)
    {
        if (!isMissionTyping)
        {
            yield return new WaitForSeconds(t);
            GetComponent<AudioSource>().PlayOneShot(clip);
            missionOne(str);
            StartCoroutine(MissionCorutine(t, str));
        }
    }
    public void missionOne(string st)
    {
       
          
            // The length check uses st but the character is read from mission1. Callers therefore
            // pass mission1 itself, as Starter does.
            if (l < st.Length)
            {
                missionText.text = missionText.text + mission1[l];
                
                l = l + 1;
            }
            else
            {
                
                isMissionTyping = true;
            }
        
    }
    public void Back()
    {
        GetComponent<AudioSource>().PlayOneShot(btnPress);
        Time.timeScale = 1;
        // Stopping coroutines before OnFade ends the typing loop but leaves the new fade coroutine
        // running.
        StopAllCoroutines();
        missionText.text = string.Empty;
        missionPanel.SetActive(false);
        missionText.gameObject.SetActive(false);

        OnFade();

        loadingPanel.SetActive(true);
        Application.LoadLevel("Main");

    }
    public void OnButtonOK()
    {
        GetComponent<AudioSource>().PlayOneShot(btnPress);
        Time.timeScale = 1;
        StopAllCoroutines();
        missionText.text = string.Empty;
        missionPanel.SetActive(false);
        missionText.gameObject.SetActive(false);
        OnFade();

        loadingPanel.SetActive(true);
        // Sets the game state before loading the Loading scene, so the next scene starts gameplay.
        // Back loads Main instead.
        GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameStart;
        Application.LoadLevel("Loading");
    }
    /// <summary>
    /// Index of the next mission character to append. It starts at 0 and only goes up.
    /// </summary>
    int l;
    void Update()
    {
    }

    public void OnFade()
    {
        StartCoroutine(StartFade());

    }
    /// <summary>
    /// The second wait changes nothing, because nothing runs after it.
    /// </summary>
    IEnumerator StartFade()
    {
        isFade = true;
        yield return new WaitForSeconds(0.55f);
        isFade = false;
        yield return new WaitForSeconds(0.9f);
    }
}
