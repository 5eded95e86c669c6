using UnityEngine;

public class mainmanue : MonoBehaviour {


	// Use this for initialization
	void Start ()
    {
        // Clears the rewarded video flag each time this scene starts.
        AdsScript.AdsScriptIns.RewarededVedioDisplayed = false;
    }

	
	// Update is called once per frame
	void Update ()
    {

    }

    public void ShowUnityAdd()
    {
        AdsScript.AdsScriptIns._ADUnityShow();
    }

}
