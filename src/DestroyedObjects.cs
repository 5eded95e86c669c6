using UnityEngine;

public class DestroyedObjects : MonoBehaviour {
    public int level=0;
    // Use this for initialization
    public GameObject arrow1;
    void Start () {
        level=PlayerPrefs.GetInt("current");
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	    
        // Removes this object and its arrow on every level except 3, read once at start.
        if(level!=3){

            Destroy(arrow1, 0);
            Destroy(gameObject, 0);
            
        }
       
	}
}
