/*
 * Enables the music and effects AudioSources from PlayerPrefs. A value of 1 means on; any other
 * value, including a missing key, means off. Update rereads both keys on every frame, so toggles
 * written by GUIManager take effect on the next frame. The static Instance is set in Awake, and
 * the menu and game managers use it to play button clicks.
 */
using UnityEngine;

public class SOundManager : MonoBehaviour
{

    public AudioSource as_game;

    public AudioSource as_sounEffects;
    public AudioClip music;
    public AudioClip btnClick;


    public static SOundManager Instance;

    static SOundManager instance
    {
        get { return Instance; }
    }

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("onMusic") == 1)
            as_game.enabled = true;

        else
            as_game.enabled = false;

        if (PlayerPrefs.GetInt("onSound") == 1)
            as_sounEffects.enabled = true;
        else
            as_sounEffects.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("onMusic") == 1)
            as_game.enabled = true;
        else
            as_game.enabled = false;
        if (PlayerPrefs.GetInt("onSound") == 1)
            as_sounEffects.enabled = true;
        else
            as_sounEffects.enabled = false;
    }
    public void btnClickSOund()
    {
        as_sounEffects.PlayOneShot(btnClick);
    }
}
