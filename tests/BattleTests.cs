/*
 * Plays whole battles through the scene with the Play helper and checks their rules: when combat
 * starts, what a fallen guard leaves behind, which minions a later battle holds, and the numbers
 * floating over the rows. ToBattle funds a run, buys and posts guards and sleeps into an attack.
 * Each test then clicks the picks, advances time with waits, and reads the GOD statics and the
 * scene's objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules a battle rests on, played through the dungeon scene.
/// </summary>
public class BattleTests
{
    /// <summary>
    /// Buys golems, sets them to guard, and sleeps into an attack by that party.
    /// </summary>
    static void ToBattle(int guards, int party)
    {
        // Play.ToMenu starts a new run seeded with 1, so each battle begins from the same state.
        Play.ToMenu();
        GOD.cookies = 5000.9f;
        Play.Do("click conscript");
        for (int i = 1; i <= guards; i++)
        {
            // Buys the offer in recruit slot i; purchases fill the roster in order, so the i-th
            // one becomes minion i below.
            Play.Do("click recruit" + i, "click buy");
        }
        Play.Do("click back", "click delegate");
        for (int i = 1; i <= guards; i++)
        {
            Play.Do("click minion" + i, "click guard");
        }
        Play.Do("click back", "click slumber");
        // The attack is set after slumber is clicked and before the wait in which the night plays
        // out.
        GOD.enemyAttack = party;
        Play.Do("wait 1.5", "click continue", "click continue", "click continue");
    }

    static string Floating(string name, float x)
    {
        foreach (GameObject text in Play.All(name))
        {
            // Clamping the gap to ±0.01 leaves it unchanged only inside that range: a gap of 0.005
            // passes, while one of 0.02 is clamped to 0.01 and fails.
            if (Mathf.Clamp(text.transform.position.x - x, -0.01f, 0.01f) == text.transform.position.x - x)
            {
                return text.GetComponent<Text>().text;
            }
        }
        // Null means no text of that name floats near x; the healer test polls on this.
        return null;
    }

    [Fact]
    public void CombatStartsOnceTheBossAndEveryGuardArePlaced()
    {
        ToBattle(1, 1);
        // With one guard there are only two picks, so pick3 stays hidden.
        Assert.False(Play.Shown("pick3"));
        Play.Do("click pick2");
        // One placement is not enough: combat waits until both picks are clicked, and here pick2
        // comes first.
        Assert.NotEqual(GOD.STATE.COMBAT, GOD.instance.state);
        Play.Do("click pick1");
        Assert.Equal(GOD.STATE.COMBAT, GOD.instance.state);
        Assert.Equal(0.5f, Play.Find("golem").transform.position.x);
        Assert.Equal(3f, Play.Find("boss").transform.position.x);
        Assert.Equal("golem", Play.Find("hud1").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void FallenGuardLeavesTheRoster()
    {
        ToBattle(1, 0);
        Minion golem = (Minion)GOD.instance.minions[0];
        // With one hit point the guard falls within the seven seconds waited.
        golem.health = 1;
        Play.Do("click pick2", "click pick1", "wait 7");
        // A fall must clear the minion list, the guard count, the battle sprite and the roster
        // slot together.
        Assert.Empty(GOD.instance.minions);
        Assert.Equal(0, GOD.defenders);
        Assert.False(Play.Shown("golem"));
        Assert.False(Play.Find("minion1").activeSelf);
    }

    /// <summary>
    /// A won battle of the boss and two guards, then one of the boss alone against a Wizard: the
    /// guards resting at home take no part in it.
    /// </summary>
    [Fact]
    public void NextBattleHoldsOnlyItsOwnPicks()
    {
        ToBattle(2, 0);
        // Beefiness 40 lets the first battle be won within the sixty seconds waited.
        GOD.playerStats.beefiness = 40;
        Play.Do("click pick1", "click pick2", "click pick3", "wait 60", "click continue");
        Assert.True(Play.Shown("menu"));
        Play.Do("click delegate", "click minion1", "click rest", "click minion2", "click rest", "click back", "click slumber");
        GOD.enemyAttack = 2;
        // Only pick1 is placed in the second battle; the player's lost health shows attacks
        // landed, yet each golem must end at its maximum health.
        Play.Do("wait 1.5", "click continue", "click continue", "click continue", "click continue", "click pick1", "wait 10");
        Assert.True(GOD.playerStats.health < 255);
        foreach (Minion golem in GOD.instance.minions)
        {
            Assert.Equal(golem.maxHealth, golem.health);
        }
    }

    [Fact]
    public void EnemyRedNumberIsTheSumOfTheRowsHits()
    {
        ToBattle(0, 4);
        Play.Do("click pick1", "wait 6");
        float health = GOD.playerStats.health;
        // Steps about one 60 Hz frame at a time until health drops, so the red number covers the
        // hits of one step: a drop from 255 to 243 must read "12".
        while (GOD.playerStats.health == health)
        {
            Play.Do("wait 0.0167");
        }
        Assert.Equal((health - GOD.playerStats.health).ToString(), Floating("redText", 1.5f));
    }

    /// <summary>
    /// A Skeletal Healer heals every row, a Skeletal Mage hits every enemy, and an enemy Healer
    /// heals its party while another member stands.
    /// </summary>
    [Fact]
    public void HealersAndMagesReachEveryRow()
    {
        Play.ToMenu();
        GOD.addMinion(new SkeleHealer());
        GOD.addMinion(new SkeleMage());
        foreach (Minion m in GOD.instance.minions)
        {
            m.state = Minion.TASKS.guarding;
        }
        // addMinion and the direct task change skip the delegate screen, so the guard count is set
        // to 2 by hand.
        GOD.defenders = 2;
        Play.Do("click slumber");
        GOD.enemyAttack = 3;
        Play.Do("wait 1.5", "click continue", "click continue", "click continue", "click pick1", "click pick2", "click pick3");
        while (Floating("greenText", 1.5f) == null)
        {
            Play.Do("wait 0.0167");
        }
        // The same heal amount must float at all three positions, 1.5, 4 and 6.5.
        Assert.Equal(Floating("greenText", 1.5f), Floating("greenText", 4f));
        Assert.Equal(Floating("greenText", 1.5f), Floating("greenText", 6.5f));
        Assert.NotNull(Floating("redText", -3.6f));
        Assert.NotNull(Floating("redText", -5.1f));
        Assert.NotNull(Floating("greenText", -3.6f));
        Assert.NotNull(Floating("greenText", -5.1f));
    }
}
