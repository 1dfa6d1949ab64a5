/*
 * Clickable shop icon for one minion on offer. A click shows the minion's full info and makes this
 * the shared active icon, so the other icons dim on their next Update. It also shows the buy
 * button and hands it this minion.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConscriptSelectMinion : MonoBehaviour {

    public Image sprite;
    public Sprite[] sprites;
    public Minion minion;
    public Text minDescription;
    public static ConscriptSelectMinion active;
    public Color minColor;
    public BuyMinion buyButton;
    public bool imActive = true;

	// Update is called once per frame
	void Update () {

        if (imActive)
        {

            // Only the icon clicked last stays white. Every other icon switches to minColor once
            // and then stops checking.
            if (active != this)
            {
                imActive = false;
                sprite.color = minColor;
            }
        }

    }

    public void setMinion(Minion min)
    {
        sprite.sprite = sprites[min.imageId];
        minion = min;
    }
    
    public void clickMinion()
    {
        minDescription.text = minion.getInfo();
        active = this;


        sprite.color = Color.white;
        imActive = true;

        buyButton.gameObject.SetActive(true);
        buyButton.activate(gameObject, minion);
        AudiController.playBlip();
    }
}
