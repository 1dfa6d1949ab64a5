/*
 * Plays each player action from a fresh seeded run through the Play helper and checks the
 * resulting statics, texts, shown objects and printed output. Commands are strings (clicks,
 * hovers, keys, mouse moves and waits that advance time). Do returns what they printed, which the
 * tests search for scene loads, sounds, songs and refusals. Tests share static state and run one
 * at a time, so each begins with Play.Start or Play.ToMenu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing the player does, played through the example's scenes and commands.
/// </summary>
public class JobTests
{
    [Fact]
    public void TitleWalkerLoopsHomeAndCameraYawsWithMouse()
    {
        Play.Start();
        // At the right edge of the 1024-wide screen the camera yaws 12.5 degrees; at the centre,
        // 512, it yaws 0.
        Play.Do("mouse 1024");
        Assert.Equal(12.5f, Play.Find("camera").transform.eulerAngles.y);
        Play.Do("mouse 512");
        Assert.Equal(0f, Play.Find("camera").transform.eulerAngles.y);

        Transform walker = Play.Find("walker").transform;
        // After three seconds the walker stands at x 10; two more and it has moved left of that.
        Play.Do("wait 3");
        Assert.Equal(10f, walker.position.x);
        Play.Do("wait 2");
        Assert.True(walker.position.x < 10);
        Play.Do("wait 16");
        Assert.True(walker.position.x > 7, "past x -14 the walker is back home");
        int shown = 0;
        // Iterating a Transform visits its children; exactly one of the walker's monsters may be
        // active.
        foreach (Transform monster in walker)
        {
            shown += monster.gameObject.activeSelf ? 1 : 0;
        }
        Assert.Equal(1, shown);
    }

    [Fact]
    public void PlayStartsARunWithFreshStatics()
    {
        Play.Start();
        // Every static is dirtied first, so the checks below prove that clicking play resets them
        // rather than keeping leftovers.
        GOD.cookies = 9;
        GOD.infamy = 700;
        GOD.nightsSurvived = 4;
        GOD.enemyAttack = 3;
        GOD.defenders = 2;
        Assert.Contains("scene 1", Play.Do("click play"));
        Play.Do("wait 0.1");
        Assert.Equal(150.9f, GOD.cookies);
        Assert.Equal(0, GOD.infamy + GOD.nightsSurvived + GOD.defenders);
        Assert.Equal(-1, GOD.enemyAttack);
        Assert.Equal(255, GOD.playerStats.health);
        Assert.True(Play.Shown("intro"));
        Assert.False(Play.Shown("menu"));
    }

    [Fact]
    public void IntroShowsFourPagesThenTheMenu()
    {
        Play.Start();
        Play.Do("click play", "wait 0.1", "click next", "click next", "click next");
        Assert.Contains("press M", Play.Text("introText"));
        Assert.False(Play.Shown("menu"));
        Play.Do("click next");
        Assert.False(Play.Shown("intro"));
        Assert.True(Play.Shown("menu"));
    }

    [Fact]
    public void RecruitShowsAnOfferAndBuysIt()
    {
        Play.ToMenu();
        Play.Do("click conscript");
        // Slot 4 has no control, and buy stays hidden until an offer is picked; both refusals come
        // back as printed text.
        Assert.Contains("no control", Play.Do("click recruit4"));
        Assert.Contains("buy is not shown", Play.Do("click buy"));
        Play.Do("click recruit2");
        Minion offer = GOD.instance.newMin2.minion;
        Assert.Contains("Name: Golem\nCost: " + offer.value, Play.Text("conscriptText"));
        Assert.Contains("sound: buyMinion", Play.Do("click buy"));
        Assert.Equal(150.9f - offer.value, GOD.cookies, 3);
        // The bought minion is the offer object itself, first in the list; its offer slot and the
        // buy button then hide.
        Assert.Same(offer, GOD.instance.minions[0]);
        Assert.False(Play.Shown("recruit2"));
        Assert.False(Play.Shown("buy"));
        Assert.True(Play.Find("minion1").activeSelf);
    }

    [Fact]
    public void DelegateSetsTheTaskOfThePickedMinion()
    {
        Play.ToMenu();
        Play.Do("click conscript", "click recruit1", "click buy", "click back", "click delegate");
        Assert.Contains("sound: no", Play.Do("click guard"));
        Play.Do("click minion1");
        Assert.Contains("HP: 100/100", Play.Text("delegateText"));
        Play.Do("click pillage");
        Minion golem = (Minion)GOD.instance.minions[0];
        Assert.Equal(Minion.TASKS.raiding, golem.state);
        // The chosen task's button turns white and the others dim to a red of 0.6; switching to
        // guard swaps them and counts one defender.
        Assert.Equal(Color.white, Play.Find("pillage").GetComponent<Image>().color);
        Assert.Equal(.6f, Play.Find("guard").GetComponent<Image>().color.r);
        Play.Do("click guard");
        Assert.Equal(Minion.TASKS.guarding, golem.state);
        Assert.Equal(1, GOD.defenders);
        Assert.Equal(Color.white, Play.Find("guard").GetComponent<Image>().color);
        Assert.Equal(.6f, Play.Find("pillage").GetComponent<Image>().color.r);
    }

    [Fact]
    public void UpgradeCostsTheStatCubed()
    {
        Play.ToMenu();
        // Beefiness 10 makes the next level cost 10 cubed, 1000, so 1000.9 cookies leave 0.9.
        GOD.playerStats.beefiness = 10;
        GOD.cookies = 1000.9f;
        // The tooltip only appears after a hover delay, hence the 0.4-second wait.
        Play.Do("click upgrade", "hover beefiness", "wait 0.4");
        Assert.Contains("Cost: 1000", Play.Text("tooltipText"));
        Assert.Contains("sound: buyMinion", Play.Do("click beefiness"));
        Assert.Equal(11, GOD.playerStats.beefiness);
        Assert.Equal(0.9f, GOD.cookies, 3);
        Assert.Contains("Beefiness: Okay I guess", Play.Text("player"));
        // At 11 the next level costs 1331, far above the 0.9 left, so the click is refused and
        // beefiness stays 11.
        Assert.Contains("sound: no", Play.Do("click beefiness"));
        Assert.Equal(11, GOD.playerStats.beefiness);
    }

    [Fact]
    public void BackReturnsToTheMenuFromEachScreenAndRewritesThePlayerPanel()
    {
        Play.ToMenu();
        foreach (string screen in new[] { "conscript", "delegate", "upgrade" })
        {
            // Health drops before each visit, so the player panel must be rewritten on return
            // rather than kept from before.
            GOD.playerStats.health--;
            Play.Do("click " + screen);
            Assert.False(Play.Shown("menu"));
            Play.Do("click back");
            Assert.True(Play.Shown("menu"));
            Assert.False(Play.Shown(screen + "Screen"));
            Assert.Contains("HP: " + GOD.playerStats.health + "/255", Play.Text("player"));
        }
    }

    [Fact]
    public void NightFadesShowsItsResultsThenTheMenu()
    {
        Play.ToMenu();
        GOD.cookies = 10.9f;
        Play.Do("click slumber", "wait 0.5");
        Assert.False(Play.Shown("menu"));
        Assert.False(Play.Shown("night"));
        // Half a second in, the blinder is about halfway faded and neither the menu nor the night
        // screen shows.
        Assert.InRange(Play.Find("blinder").GetComponent<Image>().color.a, 0.4f, 0.6f);
        Play.Do("wait 1");
        Assert.Equal("A kind sprite has left 50c under your pillow!", Play.Text("nightText"));
        // The gift of 50 takes 10.9 cookies to 60.9 and counts one night survived.
        Assert.Equal(60.9f, GOD.cookies, 3);
        Assert.Equal(1, GOD.nightsSurvived);
        Play.Do("click continue");
        Assert.True(Play.Shown("menu"));
        Assert.False(Play.Shown("night"));
        Play.Do("wait 1.5");
        Assert.Equal(0f, Play.Find("blinder").GetComponent<Image>().color.a);
    }

    [Fact]
    public void NightDeathLeadsToTheGameOver()
    {
        Play.ToMenu();
        Play.Do("click slumber", "wait 1.5");
        // The flag is set after the night plays out but before its screens are stepped through;
        // reaching scene 2 must clear it.
        GOD.killedInSleep = true;
        string shown = Play.Do("click continue", "click continue", "click continue");
        Assert.Contains("scene 2", shown);
        Assert.False(GOD.killedInSleep);
    }

    [Fact]
    public void BattleWonPaysLootThroughTheNightScreen()
    {
        Play.ToMenu();
        // Beefiness 40 lets the boss win within the sixty seconds waited below.
        GOD.playerStats.beefiness = 40;
        Play.Do("click slumber");
        GOD.enemyAttack = 0;
        Assert.Contains("song: battleSong", Play.Do("wait 1.5", "click continue", "click continue", "click continue"));
        Assert.False(Play.Shown("bossIdle"));
        Play.Do("wait 0.2");
        GameObject champion = Play.Find("champion");
        // After 0.2 seconds the champion is walking and is drawn at sorting order 1010.
        Assert.Equal(1010, champion.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal("walk", champion.GetComponent<Animator>().lastTrigger);
        Play.Do("click pick1", "wait 7");
        Assert.Equal(-3f, Play.Find("party0").transform.position.x, 2);
        Assert.Equal("Attack", champion.GetComponent<Animator>().lastTrigger);
        // The red number equals all the player's health lost so far, 255 minus the current health.
        Assert.Equal(255f - GOD.playerStats.health, float.Parse(Play.Find("redText").GetComponent<Text>().text));
        Assert.True(Play.Find("health").GetComponent<Image>().fillAmount < 1);
        float cookies = GOD.cookies;
        Assert.Contains("song: normalSong", Play.Do("wait 60"));
        Assert.Empty(Play.All("party0"));
        Assert.False(Play.Shown("battle"));
        Assert.StartsWith("You were victorious in battle!", Play.Text("nightText"));
        Assert.InRange(GOD.cookies - cookies, 50, 99);
        // Infamy is 0 at the start of a run, so the infamy gained must match the loot, which lies
        // between 50 and 99.
        Assert.Equal(GOD.infamy, GOD.cookies - cookies, 3);
        // A finished battle sets enemyAttack back to -1, the value a new run starts with.
        Assert.Equal(-1, GOD.enemyAttack);
        Play.Do("click continue");
        Assert.True(Play.Shown("menu"));
        Assert.True(Play.Shown("bossIdle"));
    }

    [Fact]
    public void GameOverShowsTheRunAndStartsANewOne()
    {
        Play.ToMenu();
        Play.Do("click slumber");
        GOD.playerStats.health = 1;
        GOD.enemyAttack = 1;
        Assert.Contains("scene 2", Play.Do("wait 1.5", "click continue", "click continue", "click continue", "click pick1", "wait 10"));
        // The summary shows the cookies truncated to a whole number and the infamy as it stands.
        Assert.Equal("- Game Over -\n1 nights survived.\nYour treasure horde had\n " + (int)GOD.cookies + " cookies\n\nYou attained\n" + GOD.infamy + " infamy\n\nThanks for playing - Telsanix", Play.Text("gameOver"));
        Assert.Contains("scene 1", Play.Do("click again"));
        Play.Do("wait 0.1");
        Assert.Equal(150.9f, GOD.cookies);
        Assert.True(Play.Shown("intro"));
    }

    [Fact]
    public void TreasureCounterRollsToTheTotalAndTooltipsFollowTheHover()
    {
        Play.ToMenu();
        // Just after reaching the menu the counter is still rolling toward the total; after eight
        // seconds it reads 150, the whole part of 150.9.
        float first = float.Parse(Play.Text("money"));
        Assert.InRange(first, 1, 149);
        Play.Do("wait 8");
        Assert.Equal("150", Play.Text("money"));

        // The tooltip appears between 0.2 and 0.4 seconds into a hover; after leaving, it lingers
        // past 0.1 seconds and is gone by 0.25.
        Play.Do("click delegate", "hover rest", "wait 0.2");
        Assert.False(Play.Shown("tooltip"));
        Play.Do("wait 0.2");
        Assert.True(Play.Shown("tooltip"));
        Assert.StartsWith("Rest.", Play.Text("tooltipText"));
        Play.Do("leave rest", "wait 0.1");
        Assert.True(Play.Shown("tooltip"));
        Play.Do("wait 0.15");
        Assert.False(Play.Shown("tooltip"));
    }

    [Fact]
    public void SoundsPlayAndMMutesTheMusic()
    {
        Play.ToMenu();
        // The trailing newline tells the unmuted song line from the muted one.
        Assert.Contains("song: normalSong\n", Play.Do("look"));
        Play.Do("key M");
        Assert.Contains("song: normalSong (muted)", Play.Do("look"));
        Assert.Contains("sound: blip", Play.Do("click conscript", "click recruit1"));
        Play.Do("key M");
        Assert.Contains("song: normalSong\n", Play.Do("look"));
        // KeyCode has only M, so Q is answered with a printed refusal.
        Assert.Contains("no key Q", Play.Do("key Q"));
    }
}
