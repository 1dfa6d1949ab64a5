/*
 * Roster icon for one of the player's own minions. A click shows the minion's health, stamina and
 * stats and makes this the shared active icon, so the previously chosen icon dims on its next
 * Update. It then passes the minion to GOD.updateActiveMinion.
 */
using UnityEngine;
using UnityEngine.UI;

public class DelegateMinionSelector : MonoBehaviour {

    public Image sprite;
    public Sprite[] sprites;
    public Minion minion;
    public Text minDescription;
    public static DelegateMinionSelector active;
    public Color minColor;
    public bool imActive = true;

	// Update is called once per frame
	void Update () {

        if (imActive)
        {
           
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
        // Uses the shorter info, which shows HP and stamina in place of the purchase cost.
        minDescription.text = minion.getLessInfo();
        active = this;


        sprite.color = Color.white;
        imActive = true;

        GOD.updateActiveMinion(minion);
        AudiController.playBlip();
    }
}
