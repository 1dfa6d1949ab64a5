/*
 * Five minion types, each rolling its stats from Minion's good, okay and bad ranges in its
 * constructor. Each type prices itself from the sum of its five stats. The sum is multiplied by a
 * factor for that type and clamped to a range for that type, so every type's price stays within a
 * fixed band. imageId selects the sprite that the icon classes index with it.
 */
using UnityEngine;

public class Goblin : Minion
{
    public Goblin()
    {
        name = "Goblin";

        beefiness = randomOkayStat();
        larceny = randomGoodStat();
        mathematics = randomOkayStat();
        zealousness = randomBadStat();
        serendipity = randomGoodStat();
        imageId = 4;
        bio = "\"I like money\"";
        // Example: a stat sum of 50 times 25 gives 1250, which lies inside the 500 to 2000 band.
        float cost = beefiness + larceny + mathematics + zealousness + serendipity;
        cost *= 25;
        cost = Mathf.Clamp(cost, 500, 2000);
        value = (int)cost;
    }
}

public class Golem : Minion
{
    public Golem()
    {
        name = "Golem";

        beefiness = randomOkayStat();
        larceny = randomOkayStat();
        mathematics = randomBadStat();
        zealousness = randomBadStat();
        serendipity = randomBadStat();
        bio = "\"Do good job\"";
        imageId = 0;
        // There is no multiplier here. Given the ranges, the raw sum lies between 11 and 67. Any
        // sum below 50 costs 50, and the upper clamp of 100 is above the highest possible sum.
        float cost = beefiness + larceny + mathematics + zealousness + serendipity;
        cost = Mathf.Clamp(cost, 50, 100);
        value = (int)cost;
    }


}
public class Minotaur : Minion
{
    public Minotaur()
    {
        name = "Minotaur";
        beefiness = randomGoodStat();
        larceny = randomOkayStat();
        mathematics = randomBadStat();
        zealousness = randomBadStat();
        serendipity = randomOkayStat();
        imageId = 1;
        // Minotaur is the only type in this file that raises health and maxHealth above the
        // default of 100.
        health = 200;
        maxHealth = 200;
        bio = "\"Me git gud at fite!\"";
        float cost = beefiness + larceny + mathematics + zealousness + serendipity;
        cost *= 5;
        cost = Mathf.Clamp(cost, 150, 400);
        value = (int)cost;
    }
}
public class SkeleHealer : Minion
{
    public SkeleHealer()
    {
        name = "Skeletal Healer";

        beefiness = randomOkayStat();
        larceny = randomBadStat();
        mathematics = randomOkayStat();
        zealousness = randomGoodStat();
        serendipity = randomOkayStat();
        imageId = 2;
        bio = "\"I fix the bad times!\"";
        float cost = beefiness + larceny + mathematics + zealousness + serendipity;
        // The factor of 35 with a floor of 1500 puts this type in the highest band. Example: a sum
        // of 40 gives 1400, which is raised to 1500.
        cost *= 35;
        cost = Mathf.Clamp(cost, 1500, 3000);
        value = (int)cost;
    }
}
public class SkeleMage : Minion
{
    public SkeleMage()
    {
        name = "Skeletal Mage";
        beefiness = randomBadStat();
        larceny = randomOkayStat();
        mathematics = randomGoodStat();
        zealousness = randomOkayStat();
        serendipity = randomOkayStat();
        imageId = 3;
        bio = "\"I want to melt some faces\"";
        float cost = beefiness + larceny + mathematics + zealousness + serendipity;
        // Example: a sum of 45 times 10 gives 450, which lies inside the 250 to 1500 band.
        cost *= 10;
        cost = Mathf.Clamp(cost, 250, 1500);
        value = (int)cost;
    }
}
