/*
 * Shows the mission briefing for the level stored under "current" in PlayerPrefs, picking the text
 * once in Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class MessageWindow : MonoBehaviour {
    public Text message;
	// Use this for initialization
	void Start () {
        int lvl = PlayerPrefs.GetInt("current");
        // Levels 1 to 10 each have their own message. Any other value, including the 0 returned
        // for a missing key, leaves the Text component's existing content as it is. The level is
        // read only when the object starts, so changing "current" later in the same scene does not
        // update the message.
        switch (lvl)
        {
            case 1:
                message.text = "You have to kill 3 bad enemy on watch enter captured area";
                break;
            case 2:
                message.text = "kill 4 bad enemy standing on your way";
                break;
            case 3:
                message.text = "You have to very carefull about to kill 5 bad enemy,  2 on watch  3 on safty of gas tank destroy these tanks also to clear mission";
                break;
            case 4:
                message.text = "Clear Army Capme which is under covered by enimies,  kill 10 bad enemy";
                break;
            case 5:
                message.text = "Go to and destroy very dangrous weapon that is a small box, kill all bad enemy that are appointed for itś safty but you have avoid some explosive objects that may harm you, only have limited bullets";
                break;
            case 6:
                message.text = "Kill 6 bad enemy and Destroy three gas tank in a room, one on watch with limited bullets";
                break;
            case 7:
                message.text = "You have to Enter in Secret area which is occupied, 8 bad enemy spread in whole area";
                break;
            case 8:
                message.text = "Destroy enemy Halicopter and kill enimy that are stand for safty";
                break;
            case 9:
                message.text = "Kill them all to clear you way";
                break;
            case 10:
                message.text = "You are one step behind from your Victory, kill all enemy to enjoy your mind-blowing Freedom from slavery  ";
                break;

        }
	}
}
