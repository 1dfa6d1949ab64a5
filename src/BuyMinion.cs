/*
 * Purchase button for a minion on offer in the shop. A shop icon calls activate to bind its minion
 * and its own GameObject to this button. Hovering for more than 0.3 seconds shows a tooltip that
 * reflects whether the player can afford the minion and whether the five-minion cap is reached. A
 * click checks both conditions again before spending cookies, adding the minion and hiding both
 * the icon and this button.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyMinion : MonoBehaviour {

    bool cursorOver;
    float cursorTime;
    GameObject target;
    Minion targetMin;


    // UI stuff
    public Text minText;

	// Use this for initialization
	void Start () {
        cursorOver = false;
    }
	
	// Update is called once per frame
	void Update () { 
        if(cursorOver)
        {
            cursorTime += Time.deltaTime;
            if (cursorTime > .3f)
            {
                if (GOD.instance.minions.Count < 5)
                {
                    if (GOD.cookies < targetMin.value)
                    {
                        GOD.setToolTip("You can't afford to purchase this minion.\nTry pillaging or defeating adventurers.");
                    }
                    else
                    {
                        GOD.setToolTip("Purchase this minion.");
                    }
                }
                else
                {
                    GOD.setToolTip("You already have 5 minions...\nYou must get rid of one before buying another!\nIt was too much work to allow more than 5.\n Sorry.");
                }
            }
        }

    }
    void OnDisable()
    {
        cursorOver = false;
    }

    /// <summary>
    /// Clears the hover flag so a tooltip meant for the previous minion does not carry over to the
    /// newly bound one.
    /// </summary>
    public void activate(GameObject targ, Minion min)
    {
        target = targ;
        targetMin = min;
        cursorOver = false;
    }

    public void cursorEnter()
    {
        cursorOver = true;
        cursorTime = 0;
    }

    public void cursorExit()
    {
        cursorOver = false;
    }

    public void cursorClick()
    {
        // Cost is checked before the cap. Either failure only plays the refusal sound and leaves
        // everything unchanged.
        if (GOD.cookies < targetMin.value)
        {
            AudiController.playNo();
            return;
        }
        if (GOD.instance.minions.Count >= 5)
        {
            AudiController.playNo();
            return;
        }
        GOD.addCookies(-targetMin.value);
        AudiController.playBuyMinion();
        GOD.addMinion(targetMin);
        // Clearing the description and hiding the bought minion's icon keeps that offer from being
        // bought twice. The button hides itself until another icon activates it.
        minText.text = string.Empty;
        target.SetActive(false);
        gameObject.SetActive(false);
        cursorOver = false;
    }
}
