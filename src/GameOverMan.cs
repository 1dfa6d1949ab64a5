/*
 * Builds the end-of-game summary from GOD's cookies, infamy and nights survived, and restarts the
 * game by loading scene index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverMan : MonoBehaviour {
    Text gameOverText;
	// Use this for initialization
	void Start () {
        gameOverText = GetComponent<Text>();
        // Placeholder {2} refers to the third argument, nights survived, so the order in the text
        // differs from the argument order. Cookies are truncated to an int.
        gameOverText.text = string.Format("- Game Over -\n{2} nights survived.\nYour treasure horde had\n {0} cookies\n\nYou attained\n{1} infamy\n\nThanks for playing - Telsanix", (int)GOD.cookies, GOD.infamy, GOD.nightsSurvived);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void loadLevel()
    {
        
        AudiController.playBlip();
        SceneManager.LoadScene(1);
    }

}
