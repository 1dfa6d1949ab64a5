/*
 * Hides the current panel and shows the menu. It then calls GOD.refreshStuff, plays a blip and
 * rewrites the player's stat summary text.
 */
using UnityEngine;

public class BackToTheMenu : MonoBehaviour {

    public GameObject menuObject;
    public GameObject currentObject;

    public void ReturnToMenu()
    {
        currentObject.SetActive(false);
        menuObject.SetActive(true);
        GOD.refreshStuff();
        AudiController.playBlip();
        GOD.instance.playerText.text = GOD.playerStats.getLessInfo();
    }
}
