/*
 * Data for one minion: name, quote, health and stamina with their maxima, five stats, sprite
 * index, current task and purchase value. getInfo and getLessInfo format these fields for the shop
 * and the roster, turning each truncated stat into a label. Damage and heal change health and keep
 * it within 0 and maxHealth. Subclasses roll their stats with the protected helpers, and Healer,
 * Rogue and Wizard each keep a plain instance as their stats.
 */
using UnityEngine;
using System.Collections;

public class Minion
{
    public enum TASKS
    {
        gathering,
        raiding,
        resting,
        training,
        guarding
    }
    public string name = "Glorg";
    public string bio = "Me like money!";
    public float stamina = 100;
    public float health = 100;

    public float maxStamina = 100;
    public float maxHealth = 100;
    public int level = 1;

    public int exp;
    public int daysLeft;

    public float beefiness = 3;
    public float larceny = 3;
    public float mathematics = 3;
    public float zealousness = 3;
    public float serendipity = 3;

    public int imageId;

    /// <summary>
    /// New minions start out resting, so they add nothing to the defender count that Guard
    /// maintains until they are assigned to guard.
    /// </summary>
    public TASKS state = TASKS.resting;

    public int value = 50;

    public ArrayList abilities = new ArrayList();

    public Minion()
    {

    }

    public string getInfo()
    {
        return string.Format("Name: {0}\nCost: {1}\nBeefiness: {2}\nLarceny: {3}\nMathematics: {4}\nZealousness: {5}\nSerendipity: {6}\nQuote: {7}",
            name, value, statToStr((int)beefiness), statToStr((int)larceny), statToStr((int)mathematics), statToStr((int)zealousness), statToStr((int)serendipity), bio);
    }
    public string getLessInfo()
    {
        return string.Format("Name: {0}\nHP: {1}/{2} STAM: {3}/{4}\nBeefiness: {5}\nLarceny: {6}\nMathematics: {7}\nZealousness: {8}\nSerendipity: {9}\nQuote: {10}",
            name, (int)health, (int)maxHealth, (int)stamina, (int)maxStamina, statToStr((int)beefiness), statToStr((int)larceny), statToStr((int)mathematics), statToStr((int)zealousness), statToStr((int)serendipity), bio);
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound. Good stats therefore fall in 10 to
    /// 24, bad stats in 1 to 11 and okay stats in 4 to 17.
    /// </summary>
    protected int randomGoodStat()
    {
        return Random.Range(10, 25);
    }

    protected int randomBadStat()
    {
        return Random.Range(1, 12);
    }
    protected int randomOkayStat()
    {
        return Random.Range(4, 18);
    }

    /// <summary>
    /// Adds a flat 10, then reduces the amount according to type. Type 0 gets a halving roll
    /// against larceny, or against serendipity if the first roll fails, then a cut of 2% per
    /// beefiness point. Type 1 gets a halving roll against serendipity and a cut of 1% per point of
    /// zealousness and of mathematics. Any other type takes the full amount. Example: amount 20,
    /// type 0, beefiness 10 and both rolls failing gives 30 × 0.8 = 24. The truncated amount is
    /// subtracted from health and returned.
    /// </summary>
    public virtual int Damage(float amount, int type = 0)
    {
        amount += 10;
        if (type == 0)
        {
            if (Random.Range(0, 100) < larceny)
            {
                amount *= .5f;
            }
            else if (Random.Range(0, 100) < serendipity)
            {
                amount *= .5f;
            }
            amount *= (1.0f - (beefiness * .02f));
        }
        if (type == 1)
        {
            if (Random.Range(0, 100) < serendipity)
            {
                amount *= .5f;
            }
            amount *= (1.0f - (zealousness * .01f + mathematics * .01f));
        }
        health -= (int)amount;
        // The upper clamp also catches a negative amount. That happens when the cuts exceed 100%,
        // for example with beefiness above 50.
        if (health > maxHealth)
        {
            health = maxHealth;
        }
        if (health < 0)
        {
            health = 0;
        }
        return (int)amount;
    }
    public virtual void heal(float amount)
    {
        health += amount;
        if (health > maxHealth)
        {
            health = maxHealth;
        }
    }

    /// <summary>
    /// Maps stat values to labels, mostly in pairs. Values 19 to 24 share one label, 25 has its
    /// own, and anything outside 0 to 25 keeps the default string.
    /// </summary>
    private string statToStr(int value)
    {
        string name = "Pitifil";
        switch (value)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                name = "The absolute worst";
                break;
            case 4:
            case 5:
                name = "Truly awful";
                break;
            case 6:
            case 7:
                name = "Pitiful";
                break;
            case 8:
            case 9:
                name = "Could be better";
                break;
            case 10:
            case 11:
                name = "Okay I guess";
                break;
            case 12:
            case 13:
            name = "Not bad";
            break;
            case 14:
            case 15:
            name = "Impressive";
            break;
            case 16:
            case 17:
            name = "Crazy good";
            break;
            case 18:
            name = "Amazing";
            break;
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
            name = "Beyond Amazing";
            break;
            case 25:
            name = "Godlike!";
            break;
        }
        return name;
    }

}
