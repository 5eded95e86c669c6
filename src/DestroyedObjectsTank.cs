using UnityEngine;

public class DestroyedObjectsTank : MonoBehaviour
{
   
    // Use this for initialization
    void Start()
    {
        lvl = PlayerPrefs.GetInt("current");
    }

    // Update is called once per frame
    void FixedUpdate()
    {

        // Removes this tank and its arrow on every level except 6, read from "current" at start.
        if (lvl != 6)
        {

            Destroy(arrow1, 0);
            Destroy(gameObject, 0);

        }

    }

    private int lvl;
    public GameObject arrow1;
}
