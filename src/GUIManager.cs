/*
 * Drives the main menu as a small state machine. Button callbacks only write CurrentState, saving
 * the previous value in lastState, and Update shows the one screen that matches the state while
 * hiding the rest. Level progress and the sound and music toggles are stored in PlayerPrefs under
 * "Level_no", "current", "onSound" and "onMusic". The game scene's GameManager, LevelManager and
 * SOundManager read these keys after scene 1 loads. The static instance is assigned in Awake, so
 * other scripts can reach it only after this object has awakened.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GUIManager : MonoBehaviour {

	// Main Screens
    [Header("Home Screens")]
    public GameObject QuitScreen;
    public GameObject HelpScreen;
    public GameObject MainScreen;
    public GameObject SettingsScreen;
    public GameObject LoadingScreen;
    public GameObject LevelScreen;

    [Header("Setting")]
    public GameObject soundOn;
    public GameObject soundOff;
    public GameObject musicOn;
    public GameObject musicOff;

    [Header("Links ")]
     public string moreURl;
    public string rateURL;

    [Header("Level Buttons")]
    public GameObject levelLoadFadeObj;
    public GameObject[] lvlImgs;
    public GameObject[] lvlbtns;
    public bool Lodding = false;

   public enum mainState
    {
        main,
        quit,
        setting,
        help,
        level,
        loading,
        
    };
    /// <summary>
    /// CurrentState is what Update renders. lastState is written by the play and settings clicks
    /// (help writes it too, without a click sound) and is restored by OnbackClicked.
    /// </summary>
    public mainState CurrentState;
    public mainState lastState;

    /// <summary>
    /// Assigned in Awake, so the GUIManager that awakes last is the one that other code sees.
    /// </summary>
    public static GUIManager instance;


    // Use this for initialization
    void Awake()
    {
        instance = this;

    }
    static GUIManager Instance
    {
        get { return instance; }
    }
    void Start()
    {
        // Level_no decides how many level buttons unlock. For lv = 4 the loop runs i = 0, 1, 2 and
        // swaps three locked images for buttons. A missing key reads as 0, the bound becomes -1
        // and nothing unlocks. Both arrays need at least lv-1 entries.
        int lv = PlayerPrefs.GetInt("Level_no");
        for (int i = 0; i < (lv -1); i++)
        {
            lvlImgs[i].SetActive(false);
            lvlbtns[i].SetActive(true);
        }
        // An onMusic value of 0, which is also the default when the key was never written, shows
        // the musicOff object. Any other value shows musicOn, matching SOundManager, which plays
        // music only when the value is 1.
        if (PlayerPrefs.GetInt("onMusic") == 0)
        {
            musicOn.SetActive(false);
            musicOff.SetActive(true);
        }
        else
        {
            musicOn.SetActive(true);
            musicOff.SetActive(false);
        }
        if (PlayerPrefs.GetInt("onSound") == 0)
        {
            soundOn.SetActive(false);
            soundOff.SetActive(true);
        }
        else
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
        // A game scene can return here while timeScale is still 0 (for example through the pause
        // menu's Home), so time is restored before the menu is used.
        Time.timeScale = 1;
    }
    
    void Update()
    {
      
        //for keyboard back button functionality in android
        if ((Input.GetKey(KeyCode.Escape)))
        {
            if (CurrentState == mainState.setting)
            {
                CurrentState = mainState.main;
              
            }
            else if (CurrentState == mainState.level)
            {
                CurrentState = mainState.main;
                
            }

        }


        // Each case acts only while its screen is inactive, so the hide and show work runs once
        // per state change and not on every frame.
        switch (CurrentState)
        {
            case mainState.main:
                if (!MainScreen.activeSelf)
                {
                    HelpScreen.SetActive(false);
                    SettingsScreen.SetActive(false);
                    QuitScreen.SetActive(false);
                    LevelScreen.SetActive(false);
                    LoadingScreen.SetActive(false);
                    MainScreen.SetActive(true);

                }
                break;
            case mainState.quit:
                if (!QuitScreen.activeSelf)
                {
                    HelpScreen.SetActive(false);
                    SettingsScreen.SetActive(false);
                    MainScreen.SetActive(false);
                    LevelScreen.SetActive(false);
                    LoadingScreen.SetActive(false);
                    QuitScreen.SetActive(true);
                    // Because of the activeSelf guard, the interstitial is requested once each
                    // time the quit screen is entered.
                    AdsScript.AdsScriptIns._ADInterstitialShow();
                }
                break;
            case mainState.help:
                if (!HelpScreen.activeSelf)
                {
                    SettingsScreen.SetActive(false);
                    MainScreen.SetActive(false);
                    QuitScreen.SetActive(false);
                    LevelScreen.SetActive(false);
                    LoadingScreen.SetActive(false);
                    HelpScreen.SetActive(true);
                }
                break;
            case mainState.setting:
                if (!SettingsScreen.activeSelf)
                {
                    MainScreen.SetActive(false);
                    QuitScreen.SetActive(false);
                    HelpScreen.SetActive(false);
                    LoadingScreen.SetActive(false);
                    LevelScreen.SetActive(false);
                    SettingsScreen.SetActive(true);
                    
                }
                break;
            case mainState.level:
                if (!LevelScreen.activeSelf)
                {
                   
                    MainScreen.SetActive(false);
                    QuitScreen.SetActive(false);
                    HelpScreen.SetActive(false);
                    LoadingScreen.SetActive(false);
                    SettingsScreen.SetActive(false);
                    LevelScreen.SetActive(true);
                    
                }
                break;
            case mainState.loading:
                if (!LoadingScreen.activeSelf)
                {

                    MainScreen.SetActive(false);
                    QuitScreen.SetActive(false);
                    HelpScreen.SetActive(false);
                    SettingsScreen.SetActive(false);
                    LevelScreen.SetActive(false);
                    LoadingScreen.SetActive(true);
                   

                }
                break;
        }

    }

    #region callbacks
    public void onPlayClicked()
    {
        SOundManager.Instance.btnClickSOund();
        lastState = CurrentState;
        CurrentState = mainState.level;
        // The ad request runs as soon as the level list is opened, before Update switches the
        // screens on the next frame.
        AdsScript.AdsScriptIns._ADUnityShow();
    }
    public void HomeClicked()
    {
        SOundManager.Instance.btnClickSOund();
        Application.LoadLevel(0);
    }
    public void OnSettingClicked()
    {
        SOundManager.Instance.btnClickSOund();
        lastState = CurrentState;
        CurrentState = mainState.setting;
    }
    public void OnHelpClicked()
    {
        
        lastState = CurrentState;
        CurrentState = mainState.help;
        
    }
    public void OnRateClicked()
    {
        SOundManager.Instance.btnClickSOund();
        Application.OpenURL(rateURL);
    }
    public void OnMoreClicked()
    {
        SOundManager.Instance.btnClickSOund();
        Application.OpenURL(moreURl);
    }
    public void GameLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shooter");
    }
   
    public void YesQuit()
    {
        Application.Quit();
    }
    public void NoQuit()
    {
        SOundManager.Instance.btnClickSOund();
        CurrentState = mainState.main;
        
    }
   
  
    /// <summary>
    /// Returns to the state saved by the last play, settings or help click. NoQuit and
    /// OnQuit_Clicked do not touch lastState.
    /// </summary>
    public void OnbackClicked()
    {
        SOundManager.Instance.btnClickSOund();
        CurrentState = lastState;
        AdsScript.AdsScriptIns._ADInterstitialShow();
    }
    public void OnQuit_Clicked()
    {
        CurrentState = mainState.quit;
        
    }
    /// <summary>
    /// lvl is the level number the button passes. Level_no only ever grows: clicking level 5 when
    /// Level_no is 3 raises it to 5, while clicking 2 leaves it at 3. In both branches "current" is
    /// set to lvl so the game scene knows which level to build.
    /// </summary>
    public void OnLevelClicked(int lvl)
    {
        SOundManager.Instance.btnClickSOund();
        CurrentState = mainState.loading;
        if (PlayerPrefs.GetInt("Level_no") < lvl)
        {
            PlayerPrefs.SetInt("Level_no", (lvl));
            PlayerPrefs.Save();
            PlayerPrefs.SetInt("current", lvl);
        }
        else
        {
            PlayerPrefs.SetInt("current", lvl);
        }
         AdsScript.AdsScriptIns._ADInterstitialShow();
        // The 2-second wait gives Update a frame to show the loading screen before scene 1 loads
        // asynchronously. Invoke runs on scaled time, which Start set to 1.
        Invoke("LoadLevel_One", 2f);
    }
    void LoadLevel_One()
    {
        SceneManager.LoadSceneAsync(1);
    }
  
    public void soundon()
    {
        // The click plays before the preference changes. SOundManager applies the new value on its
        // next Update.
        SOundManager.Instance.btnClickSOund();
        // Storing 0 means effects off for SOundManager, which enables effects only on 1. Turning
        // sound off also turns music off if music was showing as on.
        PlayerPrefs.SetInt("onSound", 0);
        PlayerPrefs.Save();
        soundOn.SetActive(false);
        soundOff.SetActive(true);
        if (musicOn.activeSelf)
        {
            PlayerPrefs.SetInt("onMusic", 0);
            PlayerPrefs.Save();
            musicOn.SetActive(false);
            musicOff.SetActive(true);
        }
    }
    public void soundoff()
    {
        SOundManager.Instance.btnClickSOund();
        // Storing 1 enables effects in SOundManager. Music is left as it is and is not turned back
        // on.
        PlayerPrefs.SetInt("onSound", 1);
        PlayerPrefs.Save();
        soundOn.SetActive(true);
        soundOff.SetActive(false);
    }
    public void Music_on()
    {
        SOundManager.Instance.btnClickSOund();
        // Storing 0 disables music in SOundManager and shows the musicOff object.
        PlayerPrefs.SetInt("onMusic", 0);
        PlayerPrefs.Save();
        musicOn.SetActive(false);
        musicOff.SetActive(true);
    }
    public void Music_off()
    {
        
        SOundManager.Instance.btnClickSOund();
        // Storing 1 enables music in SOundManager and shows the musicOn object.
        PlayerPrefs.SetInt("onMusic", 1);
        PlayerPrefs.Save();
        
        musicOn.SetActive(true);
        musicOff.SetActive(false);
    }
    #endregion

}
