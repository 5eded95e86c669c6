using UnityEngine;

public class CreateExplosion : MonoBehaviour {

    public GameObject ExplisionFire;
    public bool Expolied = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Runs once: the flag is cleared first, the fire shown, and this object removed after 2
        // seconds.
        if (Expolied == true)
        {
            Expolied = false;
            ExplisionFire.SetActive(true);
            Destroy(gameObject,2);
        }
	}
}
