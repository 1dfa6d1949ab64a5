/*
 * Runs a dungeon-boss game loop from one scene object. There is a menu where minions are recruited
 * and given tasks, a night phase that resolves each minion's task plus one random event, and a
 * turn-based fight against an invading party. The public static methods reach the single live
 * component through instance. Slumber resolves the night into a queue of messages and may set
 * enemyAttack; the fade in slumber then reveals the first message. A battle fills up to three rows
 * through repeated selectPosition calls, and then Update alternates PartyAttack and EnemyAttack
 * until one side falls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds two kinds of state. Run-wide progress lives in static fields (cookies, infamy, night
/// count, the boss's stats). The UI and prefab references are public fields assigned on the
/// component in the Unity editor.
/// </summary>
public class GOD : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start; every static method dereferences it, so none of them may run before this
    /// component's Start.
    /// </summary>
    public static GOD instance;

    /// <summary>
    /// MENU is the only state Slumber accepts; SLEEP makes Update run the fade; COMBAT makes Update
    /// run ManageCombat.
    /// </summary>
    public enum STATE{ MENU, COMBAT, SLEEP}

    /// <summary>
    /// Raised by raid loot and battle loot; buildSlumberResults compares it against 100, 600 and
    /// 2000 to 5000 to decide which attackers appear.
    /// </summary>
    public static int infamy = 0;
    public static float cookies = 150.9f;
    /// <summary>
    /// cookies is static, so it outlives the scene; Start copies this value back into it so every
    /// new run starts from the same purse.
    /// </summary>
    public static float initCookies = 150.9f;    //Store to handle dying

    /// <summary>
    /// The boss's own stats. Start gives it imageId 5, which EnemyAttack uses to recognise the boss
    /// falling and Attack uses as the boss's attack type.
    /// </summary>
    public static Minion playerStats = new Minion();

    public STATE state;
    //Menu Stuff
    public GameObject menu;
    public Text moneybags;
    /// <summary>
    /// The shown purse, eased toward cookies in Update rather than jumping straight to it.
    /// </summary>
    public float displayMoney;

    public ConscriptSelectMinion newMin1;
    public ConscriptSelectMinion newMin2;
    public ConscriptSelectMinion newMin3;
    public Text conscriptText;
    public GameObject buyMinionButton;

    private string currentTooltip = string.Empty;
    /// <summary>
    /// Seconds left before Update hides the tooltip.
    /// </summary>
    private float toolTipLife;
    public GameObject tooltipObj;
    public Text tooltipText;
    public GameObject slumberObj;
    public Image slumberBlinder;

    /// <summary>
    /// Seconds of fade: counts up while falling asleep and back down after waking; clamped to 0..1,
    /// it is the blinder's alpha.
    /// </summary>
    private float slumbering = 0.0f;

    /// <summary>
    /// True once the night message has been shown; from then on slumber counts slumbering down
    /// instead of up.
    /// </summary>
    private bool wakingUp = false;

    /// <summary>
    /// The recruited roster; updateMinions binds entry i to mininSelectors[i].
    /// </summary>
    public ArrayList minions = new ArrayList();
    public ArrayList availableMinions = new ArrayList();

    public static Minion activeMinion;
    public DelegateMinionSelector[] mininSelectors;
    public Text slumberText;
    public Text delegeateText;

    /// <summary>
    /// Night messages in the order they happened; slumber dequeues the first when the screen has
    /// gone black.
    /// </summary>
    public static Queue<string> slumberResults = new Queue<string>();
    public static int defenders = 0;
    /// <summary>
    /// Which battle row the next selectPosition call fills: 0 front, 1 middle, anything higher
    /// back.
    /// </summary>
    public static int battleRowPicking = 0;

    //Battle

    public GameObject[] AttackParties;
    public Animator playerIdle;

    public GameObject battleUI;
    public SelectBattleFormation[] selectBattleIcons;
    public BattleIcon[] hudBattleIcons;

    public GameObject[] minionsToSpawn;

    public GameObject redText;
    public GameObject greenText;

    /// <summary>
    /// Counts visits from the old friend event; only the first three bring a gift.
    /// </summary>
    private int oldFriendMeetings = 0;

    public static int nightsSurvived = 0;
    /// <summary>
    /// Guarding minions found by initSelectBattle; selectPosition waits for this many picks plus
    /// one for the boss.
    /// </summary>
    public static int numberGuards = 0;
    public static bool combatActive = false;

    /// <summary>
    /// Index into AttackParties for the coming fight, or -1 when no event has chosen one.
    /// buildSlumberResults sets it and a victory clears it.
    /// </summary>
    public static int enemyAttack = -1;
    bool roundStart = true;

    /// <summary>
    /// The minion in each battle row; set to null when it dies so later turns skip that row.
    /// </summary>
    private Minion frontRow;
    private Minion middleRow;
    private Minion backRow;
    public Text playerText;

    /// <summary>
    /// Spawned objects for the rows, used to place floating numbers and destroyed after a victory.
    /// </summary>
    private GameObject frontGO;
    private GameObject middleGO;
    private GameObject backGO;

      
    /// <summary>
    /// Animators of the spawned row objects, all triggered together on each party turn.
    /// </summary>
    private ArrayList minionAnims = new ArrayList();

    /// <summary>
    /// Countdown in seconds to the next combat turn; reset to 1.5 after each turn.
    /// </summary>
    private float nextAttack = 0.5f;

    ArrayList combatants;
    Queue<Minion> nextTurn;
    /// <summary>
    /// Whose turn is next. It starts false, so a freshly loaded component opens combat with an
    /// enemy turn, and the value carries over from one battle to the next.
    /// </summary>
    bool playerAttack;

    /// <summary>
    /// Per-turn damage tallies for slots 0 to 3. They are filled through damageTarg or directly,
    /// then shown as floating numbers; both attack methods zero them first.
    /// </summary>
    int damage1;
    int damage2;
    int damage3;
    int damage4;

    /// <summary>
    /// Set when a night event kills the boss; startMenu reads it and clears it before leaving the
    /// scene.
    /// </summary>
    public static bool killedInSleep = false;

    /// <summary>
    /// Appends to the roster and redraws the selectors at once; it needs instance to be live.
    /// </summary>
    public static void addMinion(Minion min)
    {
        instance.minions.Add(min);
        instance.updateMinions();
    }

    public static void addCookies(float amount)
    {
        cookies += amount;
    }

    /// <summary>
    /// Returns from a finished screen. It goes to the menu, or, if the boss died overnight, to
    /// scene index 2, the same scene EnemyAttack loads when the boss falls in battle.
    /// </summary>
    public static void startMenu()
    {
        if (killedInSleep)
        {
            killedInSleep = false;
            SceneManager.LoadScene(2);
        }
        else
        {
            instance.state = STATE.MENU;
            instance.menu.SetActive(true);
        }
    }

    /// <summary>
    /// The life is only 0.2 seconds and Update hides the tooltip when it runs out, so a caller has
    /// to keep calling this every frame to keep the tooltip visible.
    /// </summary>
    public static void setToolTip(string tooltip)
    {
        if (!instance.currentTooltip.Equals(tooltip))
        {
            instance.tooltipText.text = tooltip;
            instance.tooltipObj.SetActive(true);
        }
        instance.toolTipLife = 0.2f;
    }

    /// <summary>
    /// Rolls a fresh boss and resets the run. Static fields belong to the type, not to this object,
    /// so they keep values from an earlier scene unless reset here. Random.Range with int bounds
    /// excludes the max, so each boss stat falls between 7 and 15.
    /// </summary>
    void Start()
    {
        instance = this;  
        moneybags.text = Mathf.Floor(displayMoney).ToString();

        // Replaces the roster list from the field initializer, so addMinion calls made before
        // Start are lost.
        minions = new ArrayList();
        playerStats.imageId = 5;
        int min = 7;
        int max = 16;
        playerStats.beefiness = UnityEngine.Random.Range(min, max);
        playerStats.larceny = UnityEngine.Random.Range(min, max);
        playerStats.mathematics = UnityEngine.Random.Range(min, max);
        playerStats.zealousness = UnityEngine.Random.Range(min, max);
        playerStats.serendipity = UnityEngine.Random.Range(min, max);
        playerStats.name = "The Boss";
        playerStats.bio = " \"...\" ";
        playerStats.health = 255;
        playerStats.maxHealth = 255;
        cookies = initCookies;
        nightsSurvived = 0;
        infamy = 0;
        enemyAttack = -1;
        oldFriendMeetings = 0;
        defenders = 0;
        numberGuards = 0;
        // The boss panel text is built once here from the freshly rolled stats.
        playerText.text = playerStats.getLessInfo();
        this.refreshAvailableMinions();
        updateMinions();
    }

    void Update()
    {
        if (displayMoney != cookies)
        {
            // Lerp with Time.deltaTime moves a fraction of the remaining gap each frame. At 60
            // frames a second that is about 1.7 percent, so large changes ease in over several
            // seconds.
            displayMoney = Mathf.Lerp(displayMoney, cookies, Time.deltaTime);
            moneybags.text = Mathf.Floor(displayMoney).ToString();
        }

        // Counts down every frame; once it reaches zero the tooltip is hidden and the remembered
        // text is cleared.
        toolTipLife -= Time.deltaTime;

        if (toolTipLife <= 0.0f)
        {
            tooltipObj.SetActive(false);
            currentTooltip = string.Empty;
        }

        // The blinder keeps fading out after the night screen is left.
        if (state == STATE.SLEEP || wakingUp)
        {
            slumber();
        }

        // Combat turns wait while the enemy party is still marching in.
        if (state == STATE.COMBAT && !EnemyParty.instance.marching)
        {
            ManageCombat();
        }
    }

    /// <summary>
    /// Offers three recruits from a pool that depends on wealth. Below 200 cookies all three are
    /// Golems. At 200 the third slot turns random, at 300 the second, and at 500 the first. With
    /// 350 cookies, for example, slot one is a Golem and slots two and three are random. It also
    /// clears any pending conscript and delegate selection.
    /// </summary>
    public void refreshAvailableMinions()
    {
        Minion m1;
        Minion m2;
        Minion m3;

        if (cookies < 200)
        {
            m1 = new Golem();
            m2 = new Golem();
            m3 = new Golem();
        }
        else
        {
            if (cookies < 500)
            {
                m1 = new Golem();
            }
            else
            {
                m1 = randomMin();
            }

            if (cookies < 300)
            {
                m2 = new Golem();
            }
            else
            {
                m2 = randomMin();
            }

            m3 = randomMin();
        }

        newMin1.setMinion(m1);
        newMin2.setMinion(m2);
        newMin3.setMinion(m3);

        newMin1.gameObject.SetActive(true);
        newMin2.gameObject.SetActive(true);
        newMin3.gameObject.SetActive(true);
        // Clearing the selection and hiding the buy button keeps nothing selected from the
        // previous offer.
        ConscriptSelectMinion.active = null;
        conscriptText.text = string.Empty;
        buyMinionButton.SetActive(false);

        delegeateText.text = string.Empty;
        activeMinion = null;
    }

    public Minion randomMin()
    {
        Minion m1;
        // Range(0, 100) yields 0 to 99, so each of the five kinds has a 20 in 100 chance.
        int roll = UnityEngine.Random.Range(0, 100);
        if (roll < 20)
        {
            m1 = new Minotaur();
        }
        else if (roll < 40)
        {
            m1 = new Goblin();
        }
        else if (roll < 60)
        {
            m1 = new SkeleHealer();
        }
        else if (roll < 80)
        {
            m1 = new SkeleMage();
        }
        else
        {
            m1 = new Golem();
        }

        return m1;
    }

    /// <summary>
    /// Only starts from the menu. The whole night is resolved here at once, before the fade begins;
    /// slumber only reveals the first message later.
    /// </summary>
    public static void Slumber()
    {
        if (instance.state != STATE.MENU)
        {
            return;
        }

        instance.wakingUp = false;
        instance.slumbering = 0.0f;
        instance.state = STATE.SLEEP;
        instance.buildSlumberResults();
    }

    /// <summary>
    /// Called each frame while sleeping and waking. slumbering rises past 1.25 seconds; the alpha
    /// is already 1 at 1.0, so the screen stays black for a quarter second. Then the night panel
    /// opens, the recruit offer is rerolled and the first queued message is shown. After that
    /// slumbering falls and the blinder fades back to clear. Dequeue throws on an empty queue, so
    /// slumberResults must hold a message by then.
    /// </summary>
    private void slumber()
    {
        if (!wakingUp)
        {
            slumbering += Time.deltaTime;

            if (slumbering > 1.25f)
            {
                wakingUp = true;
                slumberObj.SetActive(true);
                this.refreshAvailableMinions();
                slumberText.text = slumberResults.Dequeue();
            }
        }
        else
        {
            slumbering -= Time.deltaTime;
        }

        slumberBlinder.color = new Color(0.0f, 0.0f, 0.0f, Mathf.Clamp(slumbering, 0.0f, 1.0f));
    }

    /// <summary>
    /// Resolves one night in a fixed order: raids, training, resting, the boss's recovery, then one
    /// random event. Only after all of that are the dead removed and the night counted. Messages
    /// are queued in that same order.
    /// </summary>
    private void buildSlumberResults()
    {
        bool hasHealerMinion = false;
        slumberResults = new Queue<string>();
        foreach(Minion m in minions)
        {
            // A healer counts unless it is out raiding, so one that is resting, training or
            // guarding still boosts recovery.
            if (m is SkeleHealer && m.state != Minion.TASKS.raiding)
            {
                hasHealerMinion = true;
            }
        }

        // Dead minions are collected here and removed after the loops, because removing from an
        // ArrayList during foreach makes the enumerator throw.
        ArrayList killed = new ArrayList();

        foreach (Minion m in minions)
        {
            if (m.state == Minion.TASKS.raiding)
            {
                raid(m, killed);
            }
            // Every minion's stamina is zeroed, raider or not; only the resting loop below refills
            // it.
            m.stamina = 0;
        }

        foreach (Minion m in minions)
        {
            if (m.state == Minion.TASKS.training)
            {
                train(m, killed);
            }
            m.stamina = 0;
        }

        foreach (Minion m in minions)
        {
            if (m.state == Minion.TASKS.resting)
            {
                if (hasHealerMinion)
                {
                    // With a healer at home, resting minions heal 100 instead of 25.
                    m.heal(100);
                }
                else
                {
                    m.heal(25);
                }

                // The message depends on whether the heal reached maxHealth.
                if (m.health < m.maxHealth)
                {
                    slumberResults.Enqueue(m.name + " feels better after their rest.");
                }
                else
                {
                    slumberResults.Enqueue(m.name + " is fully restored after resting.");
                }
                m.stamina = m.maxStamina;
            }
        }

        // The boss heals 25 each night, or 75 with a healer at home.
        playerStats.heal(25);
        if (hasHealerMinion)
        {
            playerStats.heal(50);
        }

        playerStats.stamina = playerStats.maxStamina;

        // A broke boss with no minions gets 50 cookies instead of a random event. The count still
        // includes minions that died tonight, since they are removed only at the end.
        if (cookies < 100 && minions.Count <= 0)
        {
            addCookies(50);
            slumberResults.Enqueue("A kind sprite has left 50c under your pillow!");
        }
        else
        {
            //Event!
            int eventRoll = UnityEngine.Random.Range(0, 10);
            // Cleared before the roll so only an event chosen tonight can set up a fight.
            // eventRoll is 0 to 9, so each case value is a 10 in 100 chance.
            enemyAttack = -1;
            switch (eventRoll)
            {
                case 0:
                    {
                        // Inner roll from 0 to 9: 0 is the old friend (10 percent), 1 and 2 the
                        // neighbour's gift (20 percent), and the rest the village tribute (70
                        // percent).
                        int eventIndex = UnityEngine.Random.Range(0, 10);
                        if (eventIndex == 0)
                        {
                            oldFriendMeetings++;
                            // The counter is raised first, so meetings one to three pay 150 to 349
                            // and later ones pay nothing.
                            if (oldFriendMeetings < 4)
                            {
                                int amount = UnityEngine.Random.Range(150, 350);
                                addCookies(amount);
                                slumberResults.Enqueue("An old frined drops by and gives you " + amount + "c as a dungeon warming gift.");
                            }
                            else
                            {
                                slumberResults.Enqueue("An old frined drops by and visits you. They did not bring any gifts.");
                            }
                        }
                        else if (eventIndex < 3)
                        {
                            int amount = UnityEngine.Random.Range(25, 100);
                            addCookies(amount);
                            slumberResults.Enqueue("You receive a gift from a neighboring dungeon boss of " + amount + "c.");
                        }
                        else
                        {
                            int amount = UnityEngine.Random.Range(10, 50);
                            addCookies(amount);
                            slumberResults.Enqueue("A local village brings you a tribute of " + amount + "c.");
                        }
                        break;
                    }
                case 1:
                    {
                        // Theft happens only above 500 cookies and takes 100 to 449, so the purse
                        // stays above 51 here.
                        if (cookies > 500)
                        {
                            int amount = UnityEngine.Random.Range(100, 450);
                            cookies -= amount;
                            slumberResults.Enqueue("You wake up and notice that " + amount + "c  is missing from your treasure pile.");
                        }
                        else
                        {
                            slumberResults.Enqueue("You notice one of your minions staring at your treasure pile when you wake up. It shakes its head and then walks away.");
                        }
                        break;
                    }
                case 2:
                case 9:
                    {
                        string s = string.Empty;
                        string n = string.Empty;
                        int dmg = 0;

                        // Tiers by nights survived, and each later else-if can also be entered
                        // early on its own fresh 10 percent roll. On night 12, for example, the
                        // nightmare still comes 10 percent of the time, and otherwise the fall
                        // deals 15 to 29 damage. From night 45 on, each tier in turn has a 10
                        // percent chance and the masked attacker is the fallback.
                        if (nightsSurvived < 10 || UnityEngine.Random.Range(0, 100) < 10)
                        {
                            s = "You awake in the middle of the night in a cold sweat. You had terrifying nightmare filled with heroes stealing your treasure.";
                        }
                        else if (nightsSurvived < 15 || UnityEngine.Random.Range(0, 100) < 10)
                        {
                            dmg = UnityEngine.Random.Range(15, 30);
                            s = "Your legs are still asleep when you wake up and you procede to fall onto the floor and take {0} damage.";
                            n = "The severity of your previous wounds were too severe and you died in your sleep.";
                        }
                        else if (nightsSurvived < 20 || UnityEngine.Random.Range(0, 100) < 10)
                        {
                            dmg = UnityEngine.Random.Range(15, 50);
                            s = "A young adventuer sneaks into your dungeon and attempts to stab you. You block the blade with your arm and take {0} damage.";
                            n = "A young adventuer snuck into your dungeon and managed to stab you in the heart while you slumber.";
                        }
                        else if (nightsSurvived < 25 || UnityEngine.Random.Range(0, 100) < 10)
                        {
                            dmg = UnityEngine.Random.Range(35, 70);
                            s = "A rogue sneaks into your dungeon and stabs you while you slumber. They miss vital organs, but you still sustain {0} damage.";
                            n = "A rogue sneaks into your dungeon while you slumber and shoots you in the neck with a deadly poison. You never wake up.";
                        }
                        else if (nightsSurvived < 30 || UnityEngine.Random.Range(0, 100) < 10)
                        {
                            dmg = UnityEngine.Random.Range(50, 80);
                            s = "You awake with a sharp pain in your gut and barely notice an assasin fleeing your dungeon. You took {0} damage.";
                            n = "Your minions are horrified to find your headless corpse in the morning. No signs of the assassin are to be found.";
                        }
                        else if (nightsSurvived < 45 || UnityEngine.Random.Range(0, 100) < 10)
                        {
                            dmg = UnityEngine.Random.Range(50, 100);
                            s = "A ninja garroted you for {0} damage in your sleep. A minion managed to chase them off before they finished their task.";
                            n = "Your minions fail to wake you up. It appears you died in your sleep.";
                        }
                        else
                        {
                            dmg = UnityEngine.Random.Range(50, 125);
                            s = "A man in a strange iron mask attacks you with dark magic while you slumber. You sustain {0} damage before he flees.";
                            n = "Your minions find a pile of black goop where you slumbered. That black goop is you. You are dead.";
                        }

                        // s holds the {0} damage placeholder and n is the death text. Health below
                        // 1 sets killedInSleep, which startMenu acts on.
                        playerStats.health -= dmg;
                        if (playerStats.health >= 1)
                        {
                            slumberResults.Enqueue(string.Format(s, dmg));
                        }
                        else
                        {
                            slumberResults.Enqueue(string.Format(n, dmg));
                            killedInSleep = true;
                        }

                        break;
                    }
                case 3:
                    {
                        // Single attackers come from this case only before night 30; case 4 calls
                        // spawnSingleAttacker at any time.
                        if (nightsSurvived < 30)
                        {
                            spawnSingleAttacker();
                        }
                        else
                        {
                            slumberResults.Enqueue("You have a hard time falling asleep. You wake up groggy.");
                        }
                        break;
                    }
                case 4:
                    {
                        spawnSingleAttacker();
                        break;
                    }
                case 5:
                case 6:
                    {
                        if (infamy > 600)
                        {
                            slumberResults.Enqueue("You awake to a party of adventures attacking your dungeon!");
                            // Range excludes 6, so a small party uses AttackParties index 3, 4 or
                            // 5.
                            enemyAttack = UnityEngine.Random.Range(3, 6);
                        }
                        else
                        {
                            slumberResults.Enqueue("A party of adventurers decide that the iLvL of your dungeon is too low to interest them.");
                        }
                        break;
                    }
                case 7:
                case 8:
                    {
                        if (infamy > 2000)
                        {
                            enemyAttack = 7;
                            slumberResults.Enqueue("You awake to a raid on your dungeon!");
                        }
                        else
                        {
                            slumberResults.Enqueue("A group of raiders walks by your dungeon.\nThey must be looking for a more infamous dungeon boss to fight.");
                        }
                        // Each later check may overwrite the index with a larger party, and the
                        // last success wins. Range(0, 100) > 40 covers 59 of 100 values and > 50
                        // covers 49. At 2600 infamy the result is 7, or 8 with a 59 percent
                        // chance.
                        if (infamy > 2500 && UnityEngine.Random.Range(0, 100) > 40)
                        {
                            enemyAttack = 8;
                        }
                        if (infamy > 3000 && UnityEngine.Random.Range(0, 100) > 40)
                        {
                            enemyAttack = 9;
                        }
                        if (infamy > 3500 && UnityEngine.Random.Range(0, 100) > 50)
                        {
                            enemyAttack = 10;
                        }
                        if (infamy > 5000 && UnityEngine.Random.Range(0, 100) > 50)
                        {
                            enemyAttack = 11;
                        }

                        break;
                    }
                default:
                    {
                        if (playerStats.health >= playerStats.maxHealth)
                        {
                            slumberResults.Enqueue("You awake refreshed and ready for a new day of dungeoning!");
                        }
                        else
                        {
                            slumberResults.Enqueue("You wake up sore, but feeling a bit better than the previous night.");
                        }
                        break;
                    }
            }
        }

        // Removal happens here, after every loop over minions has finished.
        foreach(Minion m in killed)
        {
            minions.Remove(m);
        }
        // Raised after the event, so the tiers above read the count from before tonight.
        nightsSurvived++;

        // Redraws the roster so dead minions drop out of the selectors.
        updateMinions();
    }

    /// <summary>
    /// Picks AttackParties index 0, 1 or 2, but only once infamy passes 100 or more than 15 nights
    /// have passed.
    /// </summary>
    private void spawnSingleAttacker()
    {
        if (infamy > 100 || nightsSurvived > 15)
        {
            enemyAttack = UnityEngine.Random.Range(0, 3);
            slumberResults.Enqueue("An adventuer is attacking your dungeon!");
        }
        else
        {
            slumberResults.Enqueue("An adventuer wanders by your dungeon but ignores it.");
        }
    }

    /// <summary>
    /// One training night. roll below 15 costs 5 health and can kill; 15 to 69 gives nothing; 70 to
    /// 99 tries a stat. max is a random cap from 0 to 17, and the stat grows by one only when it is
    /// below the cap, so high stats grow rarely. Beefiness 10, for example, rises only when the cap
    /// rolls 11 to 17, 7 chances in 18.
    /// </summary>
    private void train(Minion m, ArrayList killed)
    {
        int max = UnityEngine.Random.Range(0, 18);
        int roll = UnityEngine.Random.Range(0, 100);
        // 0 to 3 picks beefiness, larceny, mathematics or zealousness.
        int stat = UnityEngine.Random.Range(0, 4);
        m.stamina = 0;

        if (roll < 15)
        {
            m.health -= 5;
            if (m.health < 1)
            {
                killed.Add(m);
                slumberResults.Enqueue(m.name + " trained so hard that they died!");
            }
            else
            {
                slumberResults.Enqueue(m.name + " trained hard, and was hurt in the process!");
            }
        }
        else if (roll < 70)
        {
            slumberResults.Enqueue(m.name + " trained hard, but got no gains.");
        }
        else
        {
            switch (stat)
            {
                case 0:
                    {
                        if (m.beefiness < max)
                        {
                            m.beefiness++;
                            slumberResults.Enqueue(m.name + " improved their beefiness.");
                        }
                        else
                        {
                            slumberResults.Enqueue(m.name + " didn't see a significant gain.");
                        }
                        break;
                    }
                case 1:
                    {
                        if (m.larceny < max)
                        {
                            m.larceny++;
                            slumberResults.Enqueue(m.name + " improved their larceny.");
                        }
                        else
                        {
                            slumberResults.Enqueue(m.name + " didn't see a significant gain.");
                        }
                        break;
                    }
                case 2:
                    {
                        if (m.mathematics < max)
                        {
                            m.mathematics++;
                            slumberResults.Enqueue(m.name + " made a mathematic breakthrough!");
                        }
                        else
                        {
                            slumberResults.Enqueue(m.name + " didn't learn anything new while studying.");
                        }
                        break;
                    }
                case 3:
                    {
                        if (m.zealousness < max)
                        {
                            m.zealousness++;
                            slumberResults.Enqueue(m.name + " impressed the dark gods with their devotion.");
                        }
                        else
                        {
                            slumberResults.Enqueue(m.name + " failed to impress the dark gods.");
                        }
                        break;
                    }
                default:
                    {
                        if (m.beefiness < max)
                        {
                            m.beefiness++;
                            slumberResults.Enqueue(m.name + " improved their beefiness.");
                        }
                        else
                        {
                            slumberResults.Enqueue(m.name + " didn't see a significant gain.");
                        }
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// stealthRoll and detectRoll are 0 to 34 and loot is 10 to 24. If larceny reaches stealthRoll,
    /// the raid pays. Otherwise beefiness against detectRoll decides whether the minion escapes
    /// with nothing or is hurt.
    /// </summary>
    private void raid(Minion m, ArrayList killed)
    {
        int stealthRoll = UnityEngine.Random.Range(0,35);
        int detectRoll = UnityEngine.Random.Range(0, 35);
        int loot = UnityEngine.Random.Range(10, 25);

        if (m.larceny < stealthRoll)
        {
            if (m.beefiness < detectRoll)
            {
                // The loot roll doubles as the damage, so a failed raid costs 10 to 24 health, and
                // below 1 health the minion dies.
                m.health -= loot;
                if (m.health < 1)
                {
                    killed.Add(m);
                    string[] messages = { " fell down and dropped all of their loot while trying to get away, and died.",
                        " tried to sneak into a bank, but the guards executed them.",
                        " now resides inside the stomach of a wild bear.",
                        " died.",
                        " was captured by the villagers and rehabilitated into their society.",
                        " fell down a cliff. Got up and proceded to fall into a river, drifted ashore and was chased by a group of cannibals, caught their breath and choked to death on a glass of water.",
                        " was seduced by a band of sirens and was never heard from again.",
                        " triggered a trap that cleaved them in half while attemtping to steal from a noble's house.",
                        " was slain by a killer rabbit.",
                        " went against a Sicilian when death was on the line.",
                        " was last seen hanging from the gallows.",
                        " was squashed by a falling whale.",
                        " could not beat the lord of darkness in a rock off and was forced to reside in the underworld.",
                        " was mistaken for a man with six fingers and abrubtly slain.",
                        " was beheaded by a young prince.",
                        " walked off a cliff while looking for treasure.",
                        " tried to sneak past a slumbering dragon and ended up in its stomach.",
                        " forgot the way home and was never heard from again.",
                        " fell down a well and could not get back up. This is their life now."};
                    // Range with int bounds excludes the max, so index can reach every message.
                    int index = UnityEngine.Random.Range(0, messages.Length);
                    slumberResults.Enqueue(m.name + messages[index]);

                }
                else
                {
                    string[] messages = {   "{0} fell down and dropped all of their loot while trying to get away, sustaining {1} damage from the fall",
                        "{0} tried to sneak into a bank, but the guards caught them and beat them for {1} damage",
                        "{0} decided cursed pirate treasure wasn't worth it after suffering {1} damage from pirate ghosts.",
                        "{0} fell down a well and took {1} damage. They didn't find any loot.",
                        "A falling flower pot landed on {0}'s head and they wandered back to the dungeon after sustaining {1} damage.",
                        "{0} encountered rodents of unusual size and suffered {1} gnashing damage.",
                        "{0} was stung by a vicious swarm of Monach Butterlfies and sustained {1} damage.",
                        "{0} forgot about the upcoming weather and sustained {1} damage in the snowstorm.",
                        "{0} was attacked by a swarm of bees for {1} damage.",
                        "{0} wandered into a skirmish between two gangs in the Alley of Dangerous Angles and took {1} damage.",
                        "{0} tried to rob a dairy farmer, unfortunately they fought like a cow and sustained {1} damage.",
                        "{0} was ransacking a library and sustained multiple paper cuts totalling {1} damage. None of the stolen books were valuable.",
                        "{0} was attacked by domesticated farm animals and sustained {1} damage.",
                        "{0} was tar and feathered and took {1} damage from running into a low hanging branch.",
                        "{0} would rather not say how they sustained {1} damage.",
                        "{0} failed to produce a shrubbery and received {1} ear damage.",
                        "{0} ran into a wild bear and was mauled for {1} damage while trying to escape. They did not get any of the bear's treasure.",
                        "{0} ran into an angry mob which managed to deal {1} damage before they got away. Sadly, no treasure was collected."};
                    int index = UnityEngine.Random.Range(0, messages.Length);
                    // Format fills {0} with the name and {1} with the damage taken.
                    slumberResults.Enqueue(string.Format(messages[index], m.name, loot));
                }
            }
            else
            {
                string[] messages = { " ran into a group of adventurers, and slaughtered them all without taking any damage. Sadly they had no loot ",
                    " fell down a cliff, but managed to sustain no damage.",
                    " murdered an entire cave full of trolls. All of their loot was bones and rubbish.",
                    " was caught trying to steal from a legendary hero, but they managed to win an arm wrestling contest and were allowed to leave peacefully.",
                    " scaled the tallest mountain. There was no loot, but your minion feels acomplished.",
                    " stole 4052c from an sleeping alchemist, but when they arrived back at the dungeon it all turned into coal.",
                    " exchanged manly poses with a group of adventurers.",
                    " attempted to steal riches from an old house, but it ended up being an enemy stand. They barely escaped with their life.",
                    " attacked the bank guards and defated them only to find the bank was out of money.",
                    " ransacked an entire village, but they had no loot. Your minion almost regrets their actions."};
                int index = UnityEngine.Random.Range(0, messages.Length);
                slumberResults.Enqueue(m.name + messages[index]);
            }

        }
        else
        {
            // The same detectRoll also sets the payout. When it exceeds serendipity, the minion's
            // serendipity is added to loot and the sum is tripled. Loot 20 with serendipity 8 pays
            // (20 + 8) × 3 = 84; if the roll is 8 or less it pays 20.
            if (detectRoll > m.serendipity)
            {
                loot += (int)m.serendipity;

                loot *= 3;
                string[] messages = { " found a buried treasure chest with  ",
                    " snuck into the bank and stole  ",
                    " found a golden lamp on the beach and sold it for ",
                    " raided a wealthy farmer's house and pilfered ",
                    " found a golden ring in a stream and sold it for ",
                    " found a shimmering diamond while exploring a cave. The diamond is worth ",
                    " rescued a princess from a castle and was endowed ",
                    " traded some old beans for ",
                    " found a buried vault with ancient treasures worth ",
                    " snuck past a slumbering dragon and stole ",
                    " found a city made of treasure and easily snuck off with ",
                    " captured a prince and managed to ransom him for " };
                int index = UnityEngine.Random.Range(0, messages.Length);
                slumberResults.Enqueue(m.name + messages[index] + loot + "c.");
            }
            else
            {
                string[] messages = { " raided a small village and stole  ",
                    " found a camp of sleeping adventurers and stole  ",
                    " met a generous ogre who gave them ",
                    " broke into a small mansion in the middle of the woods and stole ",
                    " terrified a group of children on the road who proceded to drop ",
                    " decided to enter the battle of the bands, won 3rd place and received ",
                    " went adventuring into a dungeon and collected ",
                    " scavenged junk metal and sold it to a local blacksmith for ",
                    " snuck into the slums and pilfered ",
                    " went to the local tavern and incited a bar fight. After the fight was concluded, the defeated patrons were looted for ",
                    " filled vials with river water and crushed flower petals and scammed the local townsfolk for "};
                int index = UnityEngine.Random.Range(0, messages.Length);
                slumberResults.Enqueue(m.name + messages[index] + loot + "c.");
            }

            // Every paid raid raises infamy by exactly the cookies it earns.
            infamy += loot;

            addCookies(loot);
        }
    }

    /// <summary>
    /// Binds each roster minion to the selector at the same index and hides the rest up to slot 4;
    /// with five or more minions none is hidden. It also clears activeMinion, so any delegate
    /// selection has to be made again.
    /// </summary>
    private void updateMinions()
    {
        int index = 0;
        foreach(Minion m1 in minions)
        {
            mininSelectors[index].setMinion(m1);
            mininSelectors[index].gameObject.SetActive(true);
            index++;
        }

        while (index < 5)
        {
            mininSelectors[index].gameObject.SetActive(false);
            index++;
        }

        activeMinion = null;
    }

    public static void updateActiveMinion(Minion min)
    {
        activeMinion = min;
    }

    public static void refreshStuff()
    {
    }

    /// <summary>
    /// Opens the formation screen: plays the battle song, hides the idle boss, spawns the enemy
    /// party and resets row picking. combatActive stays false until selectPosition has filled every
    /// row.
    /// </summary>
    public static void startBattle()
    {
        AudiController.startBattleSong();
        instance.battleUI.SetActive(true);
        battleRowPicking = 0;
        instance.playerIdle.gameObject.SetActive(false);
        instance.initSelectBattle();
        combatActive = false;
    }

    public void initSelectBattle()
    {
        Vector3 spawnLoc = new Vector3(-15, -0.5f, 0);
        // enemyAttack is used directly as the index here, so it must already hold a valid
        // AttackParties index; the party spawns off to the left at x -15.
        Instantiate(AttackParties[enemyAttack], spawnLoc, Quaternion.identity);

        roundStart = true;
        minionAnims = new ArrayList();

        combatants = new ArrayList();
        // Clears the rows from any earlier battle so PartyAttack and EnemyAttack see only this
        // fight's picks.
        frontRow = middleRow = backRow = null;

        hudBattleIcons[0].gameObject.SetActive(false);
        hudBattleIcons[1].gameObject.SetActive(false);
        hudBattleIcons[2].gameObject.SetActive(false);


        // Icon 0 is always the boss; guarding minions fill icons from 1 onward and are counted
        // into numberGuards.
        selectBattleIcons[0].setup(playerStats);
        int index = 1;
        numberGuards = 0;
        foreach(Minion m in minions)
        {
            if(m.state == Minion.TASKS.guarding)
            {
                selectBattleIcons[index].setup(m);
                numberGuards++;
                index++;
            }
        }
        
        // Hides unused formation slots. With no guards index is 1, so slot 1 is hidden and index
        // steps to 2, which then hides slot 2 as well; with one guard only slot 2 is hidden.
        if(index == 1)
        {
            selectBattleIcons[1].gameObject.SetActive(false);
            index++;
        }

        if(index == 2)
        {
            selectBattleIcons[2].gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Each call puts one fighter into the next row. The picks needed are numberGuards plus one for
    /// the boss. With two guards, the third call raises battleRowPicking to 3, which exceeds 2 and
    /// starts combat.
    /// </summary>
    public static void selectPosition(Minion m)
    {
        instance.selectPosHelper(m);
        battleRowPicking++;

        if(battleRowPicking > numberGuards)
        {
            combatActive = true;
            instance.state = STATE.COMBAT;
        }


    }

    /// <summary>
    /// Fills the row named by battleRowPicking, so it has to run before selectPosition raises that
    /// value. Row objects spawn at x = 0.5 + 2.5 × row (0.5, 3.0 and 5.5) from the prefab indexed
    /// by imageId.
    /// </summary>
    private void selectPosHelper(Minion m)
    {
        combatants.Add(m);
        hudBattleIcons[battleRowPicking].gameObject.SetActive(true);
        hudBattleIcons[battleRowPicking].setup(m);

        Vector3 spawnLoc = new Vector3(0.5f + (battleRowPicking * 2.5f), -2, 0);
        GameObject minionGO = Instantiate(minionsToSpawn[m.imageId], spawnLoc, Quaternion.identity);

        Animator anim = minionGO.GetComponent<Animator>();

        if(battleRowPicking == 0)
        {
            frontRow = m;
            frontGO = minionGO;
        }
        else if(battleRowPicking == 1)
        {
            middleRow = m;
            middleGO = minionGO;
        }
        else
        {
            backGO = minionGO;
            backRow = m;
        }

        // A prefab without an Animator still fights but is left out of the attack trigger.
        if(anim != null)
        {
            minionAnims.Add(anim);
        }
    }

    public static void endBattle()
    {
        // Restores the idle boss that startBattle hid.
        instance.playerIdle.gameObject.SetActive(true);
    }
    /// <summary>
    /// Alternates sides on a timer. When nextAttack runs out, the side whose turn it is acts, and
    /// the next turn comes 1.5 seconds later. Objects deactivated when their row fell are skipped
    /// when triggering attacks.
    /// </summary>
    public void ManageCombat()
    {
        nextAttack -= Time.deltaTime;

        if(nextAttack <= 0)
        {
            if (playerAttack)
            {
                foreach (Animator anim in minionAnims)
                {
                    if(anim.gameObject.activeSelf)
                    {
                        anim.SetTrigger("Attack");
                    }
                    
                }
                PartyAttack();
            }
            else
            {
                EnemyAttack();
            }
            nextAttack = 1.5f;
            playerAttack = !playerAttack;
        }

    }

    /// <summary>
    /// Zeroes the four slot tallies and lets front, middle and back attack in that order. An enemy
    /// killed this turn has its slot nulled inside Attack, so its number is not shown. If the last
    /// enemy dies, the victory in Attack runs before the remaining rows act, and those rows find no
    /// target.
    /// </summary>
    private void PartyAttack()
    {
        AudiController.playAttack();
        damage1 = 0;
        damage2 = 0;
        damage3 = 0;
        damage4 = 0;

        if(frontRow != null)
        {
            Attack(frontRow.imageId, frontRow);
        }

        if(middleRow != null)
        {
            Attack(middleRow.imageId, middleRow);
        }

        if(backRow != null)
        {
            Attack(backRow.imageId, backRow);
        }

        if (EnemyParty.instance == null)
        {
            return;
        }

        Character[] party = EnemyParty.instance.party;
        float offSetX = -0.6f;
        float offSetY = 2.0f;

        // Floats a red number above each enemy slot that still exists and took damage this turn.
        if (party[0] != null && damage1 > 0)
        {
            Vector3 temp = party[0].gameObject.transform.position;
            temp.x += offSetX;
            temp.y += offSetY;
            GameObject redtext = Instantiate(redText, temp, Quaternion.identity);
            FloatingText f1 = redtext.GetComponent<FloatingText>();
            if (f1 != null)
            {
                f1.setText(damage1.ToString());
            }
        }
        if (party[1] != null && damage2 > 0)
        {
            Vector3 temp = party[1].gameObject.transform.position;
            temp.x += offSetX;
            temp.y += offSetY;
            GameObject redtext = Instantiate(redText, temp, Quaternion.identity);
            FloatingText f1 = redtext.GetComponent<FloatingText>();
            if (f1 != null)
            {
                f1.setText(damage2.ToString());
            }
        }
        if (party[2] != null && damage3 > 0)
        {
            Vector3 temp = party[2].gameObject.transform.position;
            temp.x += offSetX;
            temp.y += offSetY;
            GameObject redtext = Instantiate(redText, temp, Quaternion.identity);
            FloatingText f1 = redtext.GetComponent<FloatingText>();
            if (f1 != null)
            {
                f1.setText(damage3.ToString());
            }
        }
        if (party[3] != null && damage4 > 0)
        {
            Vector3 temp = party[3].gameObject.transform.position;
            temp.x += offSetX;
            temp.y += offSetY;
            GameObject redtext = Instantiate(redText, temp, Quaternion.identity);
            FloatingText f1 = redtext.GetComponent<FloatingText>();
            if (f1 != null)
            {
                f1.setText(damage4.ToString());
            }
        }

    }

    /// <summary>
    /// Vector3 is a struct, so offsetting newLoc leaves the caller's position unchanged; a green
    /// floating number is spawned at the shifted spot.
    /// </summary>
    private void addGreenText(float offsetX, float offsetY, Vector3 newLoc, string text)
    {
        newLoc.x += offsetX;
        newLoc.y += offsetY;
        GameObject tempText = Instantiate(greenText, newLoc, Quaternion.identity);
        FloatingText ft = tempText.GetComponent<FloatingText>();

        if (ft != null)
        {
            ft.setText(text);
        }
    }

    /// <summary>
    /// Adds to the tally of slot targ; values outside 0 to 3 are ignored. The same tallies serve
    /// enemy slots in PartyAttack and boss rows 0 to 2 in EnemyAttack.
    /// </summary>
    private void damageTarg(int targ, int amount)
    {
        if(targ == 0)
        {
            damage1 += amount;
        }

        if (targ == 1)
        {
            damage2 += amount;
        }

        if (targ == 2)
        {
            damage3 += amount;
        }

        if (targ == 3)
        {
            damage4 += amount;
        }
    }

    /// <summary>
    /// type is the attacker's imageId. The target is the first enemy slot from 0 to 3 that holds a
    /// living character; if there is none, the method returns with no effect. Types 0 and 1 hit it
    /// for 5 up to beefiness, type 4 for 10 up to twice beefiness, and type 5 (the boss) for 10 up
    /// to beefiness plus 5. Type 2 heals the rows and type 3 hits every enemy.
    /// </summary>
    private void Attack(int type, Minion m)
    {
        
        int target = 0;
        int damage = 0;
        Minion targetStats = null;

        if (EnemyParty.instance == null)
        {
            return;
        }

        Character[] party = EnemyParty.instance.party;

        if(party[0] != null && party[0].stats.health > 0)
        {
            targetStats = party[0].stats;
        }
        else if (party[1] != null && party[1].stats.health > 0)
        {
            targetStats = party[1].stats;
            target = 1;
        }
        else if (party[2] != null && party[2].stats.health > 0)
        {
            targetStats = party[2].stats;
            target = 2;
        }
        else if (party[3] != null && party[3].stats.health > 0)
        {
            targetStats = party[3].stats;
            target = 3;
        }


        if (targetStats == null)
        {
            return;
        }

        switch (type)
        {
            case 0:
                {
                    damage = targetStats.Damage(UnityEngine.Random.Range(5, m.beefiness), 0);
                    break;
                }
            case 1:
                {
                    damage = targetStats.Damage(UnityEngine.Random.Range(5, m.beefiness), 0);
                    break;
                }
            case 2:
                {
                    float offSetX = 1.0f;
                    float offSetY = 2.5f;
                    // Rolls 5 to zealousness minus 1 and applies the same amount to each filled
                    // row, shown in green.
                    int amount = UnityEngine.Random.Range(5, (int)m.zealousness);
                    if (frontRow != null)
                    {
                        frontRow.heal(amount);
                        addGreenText(offSetX, offSetY, frontGO.transform.position, amount.ToString());
                    }

                    if (middleRow != null)
                    {
                        middleRow.heal(amount);
                        addGreenText(offSetX, offSetY, middleGO.transform.position, amount.ToString());
                    }

                    if (backRow != null)
                    {
                        backRow.heal(amount);
                        addGreenText(offSetX, offSetY, backGO.transform.position, amount.ToString());
                    }
                    break;
                }
            case 3:
                {
                    // Hits every occupied enemy slot for one shared roll, 10 to mathematics minus
                    // 1; mathematics 15 gives 10 to 14 each. It passes 1 rather than 0 as Damage's
                    // second argument and tallies per slot directly instead of through damageTarg.
                    int mathDam = UnityEngine.Random.Range(10, (int)m.mathematics);
                    
                    if(party[0] != null && party[0].stats != null)
                    {
                        damage1 += party[0].stats.Damage(mathDam, 1);
                    }

                    if (party[1] != null && party[1].stats != null)
                    {
                        damage2 += party[1].stats.Damage(mathDam, 1);
                    }

                    if (party[2] != null && party[2].stats != null)
                    {
                        damage3 += party[2].stats.Damage(mathDam, 1);
                    }

                    if (party[3] != null && party[3].stats != null)
                    {
                        damage4 += party[3].stats.Damage(mathDam, 1);
                    }
                    break;
                }
            case 4:
                {
                    damage = targetStats.Damage(UnityEngine.Random.Range(10, m.beefiness*2), 0);
                    break;
                }
            case 5:
                {
                    damage = targetStats.Damage(UnityEngine.Random.Range(10, m.beefiness + 5), 0);
                    break;
                }
            default:
                break;
        }

        // The heal and the area hit leave damage at 0, so this adds nothing for them.
        damageTarg(target, damage);

        // Dead enemies are cleared from their slots and hidden; later target searches and the
        // floating numbers rely on those nulls.
        bool atLeastOneAlive = false;
        for(int i = 0; i < party.Length; i++)
        {
            Character c = party[i];
            if (c != null)
            {
                if (c.stats.health <= 0)
                {
                    party[i] = null;
                    c.gameObject.SetActive(false);
                }
                else
                {
                    atLeastOneAlive = true;
                }
            }
        }

        // Victory does not call buildSlumberResults. It puts the game into SLEEP with a fresh
        // queue holding only the victory message, so the slumber fade replays and shows it without
        // resolving another night.
        if(!atLeastOneAlive)
        {
            battleUI.SetActive(false);
            EnemyParty.instance.Killed();

            if (backGO != null)
            {
                Destroy(backGO);
                backGO = null;
            }

            if (middleGO != null)
            {
                Destroy(middleGO);
                middleGO = null;
            }

            if (frontGO != null)
            {
                Destroy(frontGO);
                frontGO = null;
            }

            wakingUp = false;
            slumbering = 0.0f;
            state = STATE.SLEEP;
            slumberResults = new Queue<string>();

            // Bigger parties pay more. Index 0 to 2 keeps a multiplier of 1, 3 to 6 gives 2, 7 to
            // 10 gives 3 and 11 gives 9. Loot is 50 to 99 times that, so index 4 pays 100 to 198,
            // and it is added to both infamy and cookies.
            int multiplier = 1;
            if(enemyAttack > 2)
            {
                multiplier++;
            }

            if(enemyAttack > 6)
            {
                multiplier++;
            }

            if(enemyAttack > 10)
            {
                multiplier += 6;
            }

            int loot = UnityEngine.Random.Range(50, 100) * multiplier;
            infamy += loot;
            addCookies(loot);
            slumberResults.Enqueue("You were victorious in battle!\n You found " + loot + "c on the corpses of the slain enemies.");
            AudiController.startNormalSong();
            enemyAttack = -1;
            playerIdle.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The enemy turn. The living row nearest the front is the single-target victim m; with no
    /// living row the turn ends early. Champions hit it for 5 to 14 and Rogues for 15 to 24.
    /// Wizards hit every filled row for 5 to 9 each. Healers heal every enemy slot by 10 to 24
    /// while a non-healer lives, and otherwise hit for 5 to 14.
    /// </summary>
    private void EnemyAttack()
    {
        AudiController.playHurtMinion();
        damage1 = 0;
        damage2 = 0;
        damage3 = 0;
        damage4 = 0;
        Character[] party = EnemyParty.instance.party;
        Minion m = null;

        EnemyParty.startAttack();

        int index = 0;
        if (frontRow != null && frontRow.health > 0)
        {
            m = frontRow;
        }
        else if (middleRow != null && middleRow.health > 0)
        {
            m = middleRow;
            index = 1;
        }
        else if (backRow != null && backRow.health > 0)
        {
            m = backRow;
            index = 2;
        }

        if (m == null)
        {
            return;
        }

        // Scanned first so each healer knows whether any living non-healer ally remains before it
        // acts.
        bool haveNonHealer = false;
        foreach(Character c in EnemyParty.instance.party)
        {
            if(c == null || c.stats == null || c.stats.health <= 0)
            {
                continue;
            }

            if(!(c is Healer))
            {
                haveNonHealer = true;
            }
        }

        foreach(Character c in EnemyParty.instance.party)
        {
            if(c == null || c.stats == null || c.stats.health <= 0)
            {
                continue;
            }
            int damage = 0;
            
            if(c is Champion)
            {
                damage = m.Damage(UnityEngine.Random.Range(5, 15), 0);
            }
            else if(c is Wizard)
            {
                if (frontRow != null)
                {
                    damage1 += frontRow.Damage(UnityEngine.Random.Range(5, 10), 1);
                }

                if (middleRow != null)
                {
                    damage2 += middleRow.Damage(UnityEngine.Random.Range(5, 10), 1);
                }

                if (backRow != null)
                {
                    damage3 += backRow.Damage(UnityEngine.Random.Range(5, 10), 1);
                }
            }
            else if(c is Rogue)
            {
                damage = m.Damage(UnityEngine.Random.Range(15, 25), 0);
            }
            else if(c is Healer)
            {
                if (haveNonHealer)
                {
                    int amount = UnityEngine.Random.Range(10, 25);
                    float offSetX = -0.6f;
                    float offSetY = 2.0f;

                    if (party[0] != null && party[0].stats != null)
                    {
                        party[0].stats.heal(amount);
                        addGreenText(offSetX, offSetY, party[0].transform.position, amount.ToString());
                    }

                    if (party[1] != null && party[1].stats != null)
                    {
                        party[1].stats.heal(amount);
                        addGreenText(offSetX, offSetY, party[1].transform.position, amount.ToString());
                    }

                    if (party[2] != null && party[2].stats != null)
                    {
                        party[2].stats.heal(amount);
                        addGreenText(offSetX, offSetY, party[2].transform.position, amount.ToString());
                    }

                    if (party[3] != null && party[3].stats != null)
                    {
                        party[3].stats.heal(amount);
                        addGreenText(offSetX, offSetY, party[3].transform.position, amount.ToString());
                    }
                }
                else
                {
                    damage = m.Damage(UnityEngine.Random.Range(5, 15), 0);
                }
            }

            // Adds this enemy's single-target hit to the victim's row; Wizard and healing turns
            // leave damage at 0.
            damageTarg(index, damage);
        }

        // Red numbers float above each boss row object that took damage, offset up and to the
        // right.
        float offSetX2 = 1.0f;
        float offSetY2 = 2.5f;
        if (damage1 > 0 && frontGO != null)
        {
            Vector3 temp = frontGO.transform.position;
            temp.x += offSetX2;
            temp.y += offSetY2;
            GameObject redtext = Instantiate(redText, temp, Quaternion.identity);
            FloatingText f1 = redtext.GetComponent<FloatingText>();
            if (f1 != null)
            {
                f1.setText(damage1.ToString());
            }
        }
        if (damage2 > 0 && middleGO != null)
        {
            Vector3 temp = middleGO.transform.position;
            temp.x += offSetX2;
            temp.y += offSetY2;
            GameObject redtext = Instantiate(redText, temp, Quaternion.identity);
            FloatingText f1 = redtext.GetComponent<FloatingText>();
            if (f1 != null)
            {
                f1.setText(damage2.ToString());
            }
        }
        if (damage3 > 0 && backGO != null)
        {
            Vector3 temp = backGO.transform.position;
            temp.x += offSetX2;
            temp.y += offSetY2;
            GameObject redtext = Instantiate(redText, temp, Quaternion.identity);
            FloatingText f1 = redtext.GetComponent<FloatingText>();
            if (f1 != null)
            {
                f1.setText(damage3.ToString());
            }
        }

        // Rows at 0 health are checked only after every enemy has acted. imageId 5 marks the boss,
        // whose fall ends the run by loading scene 2 and returning at once. A fallen minion is
        // hidden, removed from the roster and counted out of numberGuards and defenders.
        if (frontRow != null && frontRow.health <= 0)
        {
            if (frontRow.imageId == 5)
            {
                AudiController.startNormalSong();
                SceneManager.LoadScene(2);
                return;
            }
            else
            {
                frontGO.SetActive(false);
                minions.Remove(frontRow);
                numberGuards--;
                defenders--;
                frontRow = null;
            }
        }

        if(middleRow != null && middleRow.health <= 0)
        {
            if (middleRow.imageId == 5)
            {
                AudiController.startNormalSong();
                SceneManager.LoadScene(2);
                return;
            }
            else
            {
                middleGO.SetActive(false);
                minions.Remove(middleRow);
                numberGuards--;
                defenders--;
                middleRow = null;
            }
        }

        if(backRow != null && backRow.health <= 0)
        {
            if (backRow.imageId == 5)
            {
                AudiController.startNormalSong();
                SceneManager.LoadScene(2);
                return;
            }
            else
            {
                backGO.SetActive(false);
                minions.Remove(backRow);
                numberGuards--;
                defenders--;
                backRow = null;
            }
        }

        // Redraws the roster selectors so fallen minions disappear from the menu.
        updateMinions();
    }

    private void GameOver()
    {
    }
}
