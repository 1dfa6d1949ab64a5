/*
 * Pages through four introduction messages, one per NextText call. After the last page it hides
 * the intro panel and calls GOD.startMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroText : MonoBehaviour {

    public Text target;
    string[] introduction;
    int current;
    public GameObject introGO;
	// Use this for initialization
	void Start () {
        // Only indices 0 to 3 are filled, and NextText reads only those.
        introduction = new string[5];
        introduction[0] = "\nCongratulations!\n\nYour hard work has finally paid off.\n\nYou have been promoted from a lowly minion to a fully fledged dungeon boss!";
        introduction[1] = "\nWe apologize for the one room dungeon.\n\nThe dungeon real estate market has been awful lately. \n\nI'm sure you'll do fine despite your spatial limitations.";
        introduction[2] = "\nWe're sure you learned this from your time as a minion, but keep in mind that no dungeon boss thrives \nby themselves.\n\nIt's time to get your own minions and have them do your bidding!";
        introduction[3] = "\nOne last thing. You can press M to shut off your dungeon's music.\n\nI guess the previous owner of the dungeon attempted to make some music on a beepbox and just left the track playing on loop.";
        target.text = introduction[0];
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void NextText()
    {
        AudiController.playBlip();
        // current starts at 0 with the first page already shown, so the increment has to come
        // first. The first three calls show pages 1 to 3, and the fourth call leaves the intro.
        current++;
        if (current <= 3)
        {
            target.text = introduction[current];
        }
        else
        {
            introGO.SetActive(false);
            GOD.startMenu();
        }
    }
}
