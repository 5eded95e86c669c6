/*
 * Spawns the player and enables the enemy group for the current level. Start makes sure "current"
 * is at least 1 in PlayerPrefs. ActivePlayer then runs once, on the first Update after the static
 * enabled_me flag is set, which ActiveScen.StartGame does. It disables every enemy group and every
 * waypoint object. For a level n from 1 to 10, it then instantiates Playerobj at
 * LevelsPlayerPosition[n-1] and activates LevelsEnimy[n-1].
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {
    public GameObject[] LevelsEnimy;
    public Transform[] LevelsPlayerPosition;
    public GameObject Playerobj;
    public GameObject[] LevelsWayPoints;
    private int level = -1;
    /// <summary>
    /// A static one-shot trigger. Update clears it after spawning, so each set produces one player.
    /// </summary>
    public static bool enabled_me=false;
	// Use this for initialization
	void Start () {
        
        // GetInt returns 0 for a missing key, so a first run starts at level 1.
        if (PlayerPrefs.GetInt("current") == 0)
        {
            PlayerPrefs.SetInt("current", 1);
            PlayerPrefs.Save();
        }
	}
	
	// Update is called once per frame
    void Update()
    {
        if (enabled_me == true)
        {
            ActivePlayer();
            enabled_me = false;
        }
	}
    public void ActivePlayer()
    {
        // The level is read fresh from PlayerPrefs, so the value the menu wrote before loading
        // this scene decides what spawns.
        level = PlayerPrefs.GetInt("current");
        foreach (GameObject e in LevelsEnimy)
        {
            e.SetActive(false);
        }
        // All waypoint groups stay disabled; nothing here enables them again for the chosen level.
        foreach (GameObject e in LevelsWayPoints)
        {
            e.SetActive(false);
        }
        // Values outside 1..10 match no branch, so no player spawns and every enemy group stays
        // disabled. For level n, both arrays need at least n entries.
        if (level != -1)
        {
            if (level == 1)
            {
                Instantiate(Playerobj, LevelsPlayerPosition[0].position, LevelsPlayerPosition[0].rotation);
                LevelsEnimy[0].SetActive(true);
            }
            else if (level == 2)
            {
                Instantiate(Playerobj, LevelsPlayerPosition[1].position, LevelsPlayerPosition[1].rotation);
                LevelsEnimy[1].SetActive(true);
            }
            else if (level == 3)
            {
                Instantiate(Playerobj, LevelsPlayerPosition[2].position, LevelsPlayerPosition[2].rotation);
                LevelsEnimy[2].SetActive(true);
            }
            else if (level == 4)
            {
                Instantiate(Playerobj, LevelsPlayerPosition[3].position, LevelsPlayerPosition[3].rotation);
                LevelsEnimy[3].SetActive(true);
            }
            else if (level == 5)
            {
                Instantiate(Playerobj, LevelsPlayerPosition[4].position, LevelsPlayerPosition[4].rotation);
                LevelsEnimy[4].SetActive(true);
            }
            else if (level == 6)
            {
                Instantiate(Playerobj, LevelsPlayerPosition[5].position, LevelsPlayerPosition[5].rotation);
                LevelsEnimy[5].SetActive(true);
            }
            else if (level == 7)
            {
                Instantiate(Playerobj, LevelsPlayerPosition[6].position, LevelsPlayerPosition[6].rotation);
                LevelsEnimy[6].SetActive(true);
            }
            else if (level == 8)
            {
                Instantiate(Playerobj, LevelsPlayerPosition[7].position, LevelsPlayerPosition[7].rotation);
                LevelsEnimy[7].SetActive(true);
            }
            else if (level == 9)
            {
                Instantiate(Playerobj, LevelsPlayerPosition[8].position, LevelsPlayerPosition[8].rotation);
                LevelsEnimy[8].SetActive(true);
            }
            else if (level == 10)
            {
                Instantiate(Playerobj, LevelsPlayerPosition[9].position, LevelsPlayerPosition[9].rotation);
                LevelsEnimy[9].SetActive(true);
            }
        }
        
    }
}
