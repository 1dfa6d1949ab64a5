/*
 * Checks the numeric rules and refusals behind the player's choices: how Damage turns a hit into
 * lost health, which offers the treasure allows, when buying and guarding are refused, and how
 * much rest heals. Some tests call Minion and GOD directly; others go through Play from a fresh
 * seeded run.
 */
using Xunit;

/// <summary>
/// The rules and refusals that recruiting, tasks and nights rest on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void DamageIsCutByItsStatsAndKeepsHealthInRange()
    {
        var m = new Minion { larceny = 0, serendipity = 0, beefiness = 10, zealousness = 10, mathematics = 10 };
        // With beefiness, zealousness and mathematics at 10, a hit of 20 costs 24 health (100 to
        // 76). With zealousness 30, no beefiness and a second argument of 1, it costs 18.
        Assert.Equal(24, m.Damage(20, 0));
        Assert.Equal(76, m.health);
        m.beefiness = 0;
        m.zealousness = 30;
        Assert.Equal(18, m.Damage(20, 1));
        Assert.Equal(58, m.health);
        m.health = 90;
        m.beefiness = 100;
        // At beefiness 100 the hit returns -30 and heals, but health stops at maxHealth; a hit of
        // 500 stops at 0.
        Assert.Equal(-30, m.Damage(20, 0));
        Assert.Equal(m.maxHealth, m.health);
        m.beefiness = 0;
        m.Damage(500, 0);
        Assert.Equal(0, m.health);
    }

    [Fact]
    public void OffersFollowTheTreasure()
    {
        Play.ToMenu();
        var seen = new System.Collections.Generic.HashSet<string>();
        foreach (float cookies in new[] { 150f, 250f, 350f })
        {
            GOD.cookies = cookies;
            // Thirty seeded refreshes per treasure level gather the pairs that level allows; below
            // 500, slot one stays a Golem.
            for (int i = 0; i < 30; i++)
            {
                GOD.instance.refreshAvailableMinions();
                Assert.IsType<Golem>(GOD.instance.newMin1.minion);
                seen.Add(cookies + " " + GOD.instance.newMin2.minion.name + " " + GOD.instance.newMin3.minion.name);
            }
        }
        // At 150 only two golems are offered; at 250 and 350, other pairs appear.
        Assert.Contains("150 Golem Golem", seen);
        Assert.Single(seen, s => s.StartsWith("150"));
        Assert.Single(seen, s => s.StartsWith("250") && s.Contains("Golem Golem"));
        Assert.Contains(seen, s => s.StartsWith("250 Golem") && !s.EndsWith("Golem"));
        Assert.Contains(seen, s => s.StartsWith("350") && !s.Contains("Golem Golem"));
        GOD.cookies = 500;
        // At 500 slot one can offer something else, and the loop stops as soon as it does.
        for (int i = 0; i < 30 && GOD.instance.newMin1.minion is Golem; i++)
        {
            GOD.instance.refreshAvailableMinions();
        }
        Assert.IsNotType<Golem>(GOD.instance.newMin1.minion);
    }

    [Fact]
    public void BuyingIsRefusedShortOfCookiesOrAtFiveMinions()
    {
        Play.ToMenu();
        GOD.cookies = 10;
        // Ten cookies are short of the offer, so the buy is refused and changes nothing.
        Play.Do("click conscript", "click recruit1", "hover buy", "wait 0.4");
        Assert.StartsWith("You can't afford", Play.Text("tooltipText"));
        Assert.Contains("sound: no", Play.Do("click buy"));
        Assert.Empty(GOD.instance.minions);
        Assert.Equal(10, GOD.cookies);
        Assert.True(Play.Shown("buy"));

        for (int i = 0; i < 5; i++)
        {
            GOD.addMinion(new Golem());
        }
        GOD.cookies = 5000;
        // The short wait lets the tooltip show the new reason, the five-minion cap.
        Play.Do("wait 0.1");
        Assert.StartsWith("You already have 5 minions", Play.Text("tooltipText"));
        Assert.Contains("sound: no", Play.Do("click buy"));
        Assert.Equal(5, GOD.instance.minions.Count);
        Assert.Equal(5000, GOD.cookies);
    }

    [Fact]
    public void AThirdGuardIsRefusedUntilAGuardLeaves()
    {
        Play.ToMenu();
        for (int i = 0; i < 3; i++)
        {
            GOD.addMinion(new Golem());
        }
        // Clicking guard twice on minion2 still counts it once.
        Play.Do("click delegate", "click minion1", "click guard", "click minion2", "click guard", "click minion2", "click guard");
        Assert.Equal(2, GOD.defenders);
        Assert.Contains("sound: no", Play.Do("click minion3", "click guard"));
        Assert.Equal(Minion.TASKS.resting, ((Minion)GOD.instance.minions[2]).state);
        // Training a guard frees a place, so the third guard is then accepted.
        Play.Do("click minion1", "click train");
        Assert.Equal(1, GOD.defenders);
        Play.Do("click minion3", "click guard");
        Assert.Equal(Minion.TASKS.guarding, ((Minion)GOD.instance.minions[2]).state);
        Assert.Equal(2, GOD.defenders);
    }

    [Fact]
    public void RestingHealsMoreWithAHealerAtHome()
    {
        Play.ToMenu();
        var golem = new Golem { health = 50 };
        // The raiding healer ends the night at 0 stamina; the golem rests from 50 to 75, and the
        // player from 100 to 125.
        var healer = new SkeleHealer { health = 50, state = Minion.TASKS.raiding };
        GOD.addMinion(golem);
        GOD.addMinion(healer);
        GOD.playerStats.health = 100;
        Play.Do("click slumber", "wait 1.5");
        Assert.Equal(75, golem.health);
        Assert.Equal(0, healer.stamina);
        Assert.Equal(golem.maxStamina, golem.stamina);
        Assert.Equal(125, GOD.playerStats.health);

        GOD.enemyAttack = -1;
        // With the healer at home, the golem heals from 10 to full and the player gains 75 instead
        // of 25.
        healer.state = Minion.TASKS.resting;
        healer.health = 10;
        golem.health = 10;
        Play.Do("click continue", "click continue", "click continue", "click continue", "click slumber", "wait 1.5");
        Assert.Equal(golem.maxHealth, golem.health);
        Assert.Equal(200, GOD.playerStats.health);
    }
}
