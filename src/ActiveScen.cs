/*
 * Starts gameplay from the intro: it shows the environment and sound objects and tells
 * LevelManager to spawn the player. After 1.5 seconds it sets GameManager to its default screen
 * and freezes time.
 */
using UnityEngine;

public class ActiveScen : MonoBehaviour {
    public GameObject Fps;
    public GameObject Evornment;
    public GameObject Soundmanager;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
     
    }

    public void StartGame()
    {
        Evornment.SetActive(true);
        LevelManager.enabled_me = true;
        Soundmanager.SetActive(true);
        Invoke("TimeScaleGoseZero", 1.5f);
    }
    void TimeScaleGoseZero()
    {
        GameManager.Instance.CurrentState = GameManager.MainState.Defaul;
        Time.timeScale = 0;

    }
}
