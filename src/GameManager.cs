/*
 * Runs a level's HUD and its win and lose flow. Start reads the current level from PlayerPrefs and
 * picks its kill target. Each LateUpdate shows the screen for CurrentState, refreshes the kill and
 * points text, and schedules completion once kill equals the target. This class only resets or
 * reads kill and point, so they are changed from outside, as are ammoFinished and the static
 * FPSPlayer.PlayerIsDead flag. The complete, fail and pause screens freeze Time.timeScale;
 * entering the game screen restores it to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    public GameObject DefaultScreen;
    public GameObject playScreen;
    public GameObject pauseScreen;
    public GameObject GameFailScreen;
    public GameObject GameCompleteScreen;
    public GameObject BulletsFinished;
   

    public Text ShotCount_text;
    public Text Points_text;
    public int kill = 0;
    public int point = 0;
    public bool killed=false;
    /// <summary>
    /// A one-shot request: LateUpdate clears it as soon as it shows the out-of-ammo message.
    /// </summary>
    public bool ammoFinished=false;
    /// <summary>
    /// Becomes true in the first DelayOnSuccess that runs, and from then on stops both new and
    /// already pending completion calls.
    /// </summary>
    private bool IsSuccess;
    private int level;
    private int levelkill;
     public GameObject levelLoadFadeObj;
     public Image healthbar;
   
    public enum MainState
    {
        game,
        pause,
        complete,
        fail,
        Defaul,
        Empty

    };
    public MainState CurrentState;
    public MainState lastState;

    private static GameManager _instance;

    public static GameManager Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
        IsSuccess = false;
        healthbar.fillAmount = 0;
        kill=0;
        killed = false;
        // Empty has no case in LateUpdate, so the screens keep their scene setup until the state
        // changes, for example when ActiveScen sets Defaul.
        CurrentState = MainState.Empty;
        level = PlayerPrefs.GetInt("current");
        // Any level outside 1..10 leaves levelkill at 0. The counter then reads kill/0 and
        // LateUpdate never schedules completion.
        if (level == 1)
        {
            levelkill = 3;
        }
        else if (level == 2)
        {
            levelkill = 4;
        }
        else if (level == 3)
        {
            levelkill = 8;
        }
        else if (level == 4)
        {
            levelkill = 10;
        }
        else if (level == 5)
        {
            levelkill = 6;
        }
        else if (level == 6)
        {
            levelkill = 9;
        }
        else if (level == 7)
        {
            levelkill = 7;
        }
        else if (level == 8)
        {
            levelkill = 15;
        }
        else if (level == 9)
        {
            levelkill = 10;
        }
        else if (level == 10)
        {
            levelkill =10;
        }
        ShotCount_text.text = "" + kill + "/" + levelkill;
        Time.timeScale = 1.0f;
    }

    void LateUpdate()
    {
        //Activate and deactivate menu screens depending on the state

        //for keyboard back button functionality in android
        if ((Input.GetKeyDown(KeyCode.Escape)))
        {
            if (CurrentState == MainState.game)
            {
                Application.LoadLevel(0);
            }
            else if (CurrentState == MainState.pause)
            {
                CurrentState = MainState.game;
            }

        }


       
        // Each case does its work only while its screen is hidden, so timeScale changes once per
        // state change. Moving from pause back to game through this switch restores timeScale to
        // 1.
        switch (CurrentState)
        {
            case MainState.Defaul:
                if (!DefaultScreen.activeSelf)
                {
                    
                    pauseScreen.SetActive(false);
                    GameCompleteScreen.SetActive(false);
                    GameFailScreen.SetActive(false);
                    playScreen.SetActive(false);
                    DefaultScreen.SetActive(true);
                }
                break;
            case MainState.game:
                if (!playScreen.activeSelf)
                {
                    pauseScreen.SetActive(false);
                    GameCompleteScreen.SetActive(false);
                    GameFailScreen.SetActive(false);
                    DefaultScreen.SetActive(false);
                    playScreen.SetActive(true);
                    Time.timeScale = 1.0f;
                }
                break;
            case MainState.pause:
                if (!pauseScreen.activeSelf)
                {
                    GameCompleteScreen.SetActive(false);
                    GameFailScreen.SetActive(false);
                    playScreen.SetActive(false);
                    DefaultScreen.SetActive(false);
                    pauseScreen.SetActive(true);
                    Time.timeScale = 0.0f;
                }
                break;
            case MainState.complete:
                if (!GameCompleteScreen.activeSelf)
                {
                    GameFailScreen.SetActive(false);
                    playScreen.SetActive(false);
                    pauseScreen.SetActive(false);
                    DefaultScreen.SetActive(false);
                    GameCompleteScreen.SetActive(true);
                    Time.timeScale = 0.0f;
                }
                break;
            case MainState.fail:
                if (!GameFailScreen.activeSelf)
                {
                    playScreen.SetActive(false);
                    pauseScreen.SetActive(false);
                    DefaultScreen.SetActive(false);
                    GameCompleteScreen.SetActive(false);
                    GameFailScreen.SetActive(true);
                    Time.timeScale = 0.0f;
                }
                break;


        }
        ShotCount_text.text = "" + kill + "/" + levelkill;
        Points_text.text = "" + point;
        
        // The targets here repeat the levelkill values from Start. While kill equals the target
        // and IsSuccess is false, Invoke is queued on every frame, so several DelayOnSuccess calls
        // can be pending at once. Invoke waits in scaled time, and level 8 waits 4 seconds instead
        // of 2.
        switch (level)
        {
            case 1:
                if ((kill == 3) && !IsSuccess)
                {
                    Invoke("DelayOnSuccess",2f);
                }
                break;
            case 2:
                if ((kill == 4) && !IsSuccess)
                {
                    Invoke("DelayOnSuccess", 2f);
                }
                break;
            case 3:
                if ((kill == 8) && !IsSuccess)
                {
                    Invoke("DelayOnSuccess", 2f);
                }
                break;
            case 4:
                if ((kill == 10) && !IsSuccess)
                {
                    Invoke("DelayOnSuccess", 2f);
                }
                break;
            case 5:
                if ((kill == 6) && !IsSuccess)
                {
                    Invoke("DelayOnSuccess", 2f);
                }
                break;
            case 6:
                if ((kill == 9) && !IsSuccess)
                {
                    Invoke("DelayOnSuccess", 2f);
                }
                break;
            case 7:
                if ((kill == 7) && !IsSuccess)
                {
                    Invoke("DelayOnSuccess", 2f);
                }
                break;
            case 8:
                if ((kill == 15) && !IsSuccess)
                {
                    Invoke("DelayOnSuccess", 4f);
                }
                break;
            case 9:
                if ((kill == 10) && !IsSuccess)
                {
                    Invoke("DelayOnSuccess", 2f);
                }
                break;
            case 10:
                if ((kill == 10) && !IsSuccess)
                {
                    Invoke("DelayOnSuccess", 2f);
                }
                break;
        }
        
        // The message stays up for 4 seconds, then DeActivateAmmo hides it and fails the level.
        if (ammoFinished)
        {
            BulletsFinished.SetActive(true);
            ammoFinished = false;
            Invoke("DeActivateAmmo", 4f);
        }
        // The static flag is cleared here so the fail is scheduled only once; gameailAds then runs
        // 1 second later.
        if (FPSPlayer.PlayerIsDead == true)
        {
            Invoke("gameailAds", 1f);
            FPSPlayer.PlayerIsDead = false;
        }



    }

   #region callbacks

    //Popups & Dialogs
    public void On_Ok_Clicked()
    {

        // Leaves the default screen, which ActiveScen opened with time frozen, and starts play.
        Time.timeScale = 1;
        CurrentState=MainState.game;
    }
    public void OnPausedClicked()
    {
        SOundManager.Instance.btnClickSOund();
            // Time freezes at once; LateUpdate shows the pause screen on the next frame. lastState
            // keeps the state from before the pause for OnbackClicked.
            Time.timeScale = 0;
            lastState = CurrentState;

            CurrentState = MainState.pause;
            AdsScript.AdsScriptIns._ADInterstitialShow();

    }
    public void ResumeClicked()	//pause menu
    {
        SOundManager.Instance.btnClickSOund();
        Time.timeScale = 1;
        lastState = CurrentState;
        CurrentState = MainState.game;
    }
    public void HomeClicked()	//pause menu
    {

        SOundManager.Instance.btnClickSOund();
        // Goes back to the menu scene, whose GUIManager sets timeScale back to 1.
        Application.LoadLevel(0);
        AdsScript.AdsScriptIns._ADUnityShow();
    }
    public void RestartClicked()	//pause menu
    {
        SOundManager.Instance.btnClickSOund();
        // Reloads this scene by build index, so Start resets kill, IsSuccess and timeScale.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void OnNextClicked()
    {
        SOundManager.Instance.btnClickSOund();
        // "current" moves up by one until it reaches 10, then wraps to 1. Level_no rises only when
        // "current" has caught up with it: with current 4 and Level_no 4 both become 5, but with
        // Level_no 7 only current becomes 5. Scene 1 reloads so that Start reads the new level.
        if (PlayerPrefs.GetInt("current") < 10)
        {
            if (PlayerPrefs.GetInt("current") >= PlayerPrefs.GetInt("Level_no"))
            {
                PlayerPrefs.SetInt("Level_no", PlayerPrefs.GetInt("current")+1);
                PlayerPrefs.Save();
                PlayerPrefs.SetInt("current", PlayerPrefs.GetInt("current") + 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("current", PlayerPrefs.GetInt("current") + 1);
                PlayerPrefs.Save();
            }
           
        }
        else
        {
            PlayerPrefs.SetInt("current", 1);
            PlayerPrefs.Save();
        }
        Application.LoadLevel(1);
    }
    public void OnbackClicked()
    {
        SOundManager.Instance.btnClickSOund();
        CurrentState = lastState;
    }

    #endregion
    private void DelayOnSuccess()
    {
        // Needed because LateUpdate can queue several calls before the first one runs; only the
        // first one completes the level and requests the ad.
        if (IsSuccess)
            return;
        CurrentState = MainState.complete;
        IsSuccess = true;
        AdsScript.AdsScriptIns._ADUnityShow();
    }
    private void DeActivateAmmo()
    {
        BulletsFinished.SetActive(false);
        // Chained from the out-of-ammo message: the level fails as soon as the message hides.
        gameailAds();
    }
    private void gameailAds()
    {
        // The fail path shared by player death and running out of ammo. LateUpdate then shows the
        // fail screen and freezes time.
        CurrentState = MainState.fail;
        AdsScript.AdsScriptIns._ADInterstitialShow();
    }
}
