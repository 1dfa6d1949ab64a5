/*
 * Button that spends cookies to raise one of the player's five stats, chosen by statID from 0 to
 * 4. The price is the cube of the current stat value. It appears in a tooltip after 0.3 seconds of
 * hover and is recomputed when the player clicks. A successful purchase deducts the price, adds
 * one to the stat and rewrites the player text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyUpgrade : MonoBehaviour {

    public string statName;
    public int statID;
    bool cursorOver;
    float cursorTime;
	// Use this for initialization
	void Start () {
        cursorOver = false;
    }
	
	// Update is called once per frame
    void Update()
    {
        if(cursorOver)
        {
            cursorTime += Time.deltaTime;
            if (cursorTime > .3f)
            {
                int cost = getCost();
                GOD.setToolTip("Upgrade Stat - " + statName + "\nCost: " + cost + "\n (May take multiple stat points to improve flavor text)");
            }
        }

    }
    void OnDisable()
    {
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

    /// <summary>
    /// A statID outside 0 to 4 yields 0 here, so getCost returns 0 and buffStat changes nothing.
    /// </summary>
    float getStat()
    {
        switch (statID)
        {
            case 0:
                return GOD.playerStats.beefiness;
            case 1:
                return GOD.playerStats.larceny;
            case 2:
                return GOD.playerStats.mathematics;
            case 3:
                return GOD.playerStats.zealousness;
            case 4:
                return GOD.playerStats.serendipity;
        }
        return 0;
    }

    void buffStat()
    {
        switch (statID)
        {
            case 0:
                GOD.playerStats.beefiness++;
                break;
            case 1:
                GOD.playerStats.larceny++;
                break;
            case 2:
                GOD.playerStats.mathematics++;
                break;
            case 3:
                GOD.playerStats.zealousness++;
                break;
            case 4:
                GOD.playerStats.serendipity++;
                break;
        }
    }

    /// <summary>
    /// The cube is truncated to an int. A stat of 3 costs 27 and a stat of 10 costs 1000, so each
    /// point costs more than the one before.
    /// </summary>
    int getCost()
    {
        return (int)(getStat() * getStat() * getStat());
    }

    public void buyStat()
    {
        // The price is computed before buffStat runs, so the player pays for the current level
        // rather than the next one.
        int cost = getCost();
        if (GOD.cookies < cost)
        {
            AudiController.playNo();
            return;
        }
        GOD.addCookies(-cost);
        buffStat();
        AudiController.playBuyMinion();
        cursorOver = false;
        GOD.instance.playerText.text = GOD.playerStats.getLessInfo();
    }
}
