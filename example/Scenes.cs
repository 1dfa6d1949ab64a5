// The three scenes in their plainest working form, as Unity's scene files would hold them: blank
// placeholder sprites and sounds, every public field the scripts read set, and the controls named.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one scene's objects each time Engine.Load calls the host's builder: index 0 gives the
/// title, 1 the dungeon and every other index the game over. Each scene gets its own audio object.
/// Controls are registered with Host here, after Host has cleared the old ones.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The order matters: the title walker takes the first five, Sprites names its sprites in this
    /// order, and minionsToSpawn keeps the same indices.
    /// </summary>
    static readonly string[] minionNames = { "golem", "minotaur", "skeletalHealer", "skeletalMage", "goblin", "boss" };

    /// <summary>
    /// The attacking parties by AttackParties index, a letter a member: Champion, Rogue, Wizard,
    /// Healer. 0 to 2 are single adventurers, 3 to 5 parties, 7 to 11 raids; 6 is never chosen.
    /// </summary>
    static readonly string[] parties = { "C", "R", "W", "CH", "CW", "RWH", "CR", "CRWH", "CCWH", "CRWW", "CCRH", "CCWW" };

    static readonly Color dim = new Color(.5f, .5f, .5f, 1);

    public static void Build(int index)
    {
        if (index == 0)
        {
            Title();
        }
        else if (index == 1)
        {
            Dungeon();
        }
        else
        {
            GameOver();
        }
        // Audio comes last in every scene. Load has dropped the previous scene's objects, and at
        // the next frame the new AudiController's Start points the static instance at itself.
        Audio();
    }

    static void Title()
    {
        Obj("camera").AddComponent<CameraScript>();
        // The walker sits at (10, -2) and holds the five title monsters as children at its own
        // origin, so their world position follows it.
        GameObject walker = Obj("walker", null, 10, -2);
        TitleScreenWalker walk = walker.AddComponent<TitleScreenWalker>();
        walk.monsters = new Animator[5];
        for (int i = 0; i < 5; i++)
        {
            walk.monsters[i] = Obj(minionNames[i], walker.transform).AddComponent<Animator>();
        }
        GameObject loader = Obj("loader");
        // The loader stays inactive, so the engine never sends its GameOverMan Start or Update.
        // The play control calls loadLevel on it directly.
        loader.SetActive(false);
        Host.AddControl("play", Label("play", null, "Play").gameObject, loader.AddComponent<GameOverMan>().loadLevel);
    }

    static void GameOver()
    {
        GameObject over = Obj("gameOver");
        over.AddComponent<Text>();
        Host.AddControl("again", Label("again", null, "Play again").gameObject, over.AddComponent<GameOverMan>().loadLevel);
    }

    static void Dungeon()
    {
        Sprite[] sprites = Sprites();
        GOD god = Obj("god").AddComponent<GOD>();
        god.moneybags = Label("money", null);
        god.playerText = Label("player", null);
        god.tooltipObj = Obj("tooltip");
        god.tooltipText = Label("tooltipText", god.tooltipObj.transform);
        god.slumberBlinder = Obj("blinder").AddComponent<Image>();
        god.slumberBlinder.color = new Color(0, 0, 0, 0);

        GameObject intro = Obj("intro");
        IntroText introText = intro.AddComponent<IntroText>();
        introText.target = Label("introText", intro.transform);
        introText.introGO = intro;
        // The next control can be used only while the intro object is active.
        Host.AddControl("next", Label("next", intro.transform, "Next").gameObject, introText.NextText);

        // Panel leaves each screen inactive, so every control under it counts as hidden until
        // something shows it. god.menu gets the same object as menu.
        GameObject menu = god.menu = Panel("menu");
        GameObject conscript = Panel("conscriptScreen");
        GameObject delegateScreen = Panel("delegateScreen");
        GameObject upgrade = Panel("upgradeScreen");
        foreach (GameObject screen in new[] { conscript, delegateScreen, upgrade })
        {
            // The menu button takes the screen name without "Screen": conscriptScreen gives
            // conscript, delegateScreen gives delegate and upgradeScreen gives upgrade.
            string name = screen.name.Replace("Screen", "");
            // The lambda hides the menu and shows this screen. Each pass of foreach has its own
            // screen variable, so the three buttons open three different screens.
            Host.AddControl(name, Label(name, menu.transform, name).gameObject, () =>
            {
                menu.SetActive(false);
                screen.SetActive(true);
            });
            BackToTheMenu back = Label("back", screen.transform, "Back").gameObject.AddComponent<BackToTheMenu>();
            back.menuObject = menu;
            back.currentObject = screen;
            // All three screens register a control named back, and Use picks the one whose screen
            // is shown.
            Host.AddControl("back", back.gameObject, back.ReturnToMenu);
        }
        Slumber slumber = Label("slumber", menu.transform, "Slumber").gameObject.AddComponent<Slumber>();
        slumber.currentObject = menu;
        Host.AddControl("slumber", slumber.gameObject, slumber.slumber);

        god.conscriptText = Label("conscriptText", conscript.transform);
        // The buy button and god share one Text: god.conscriptText is also the buy script's
        // minText and every recruit's minDescription.
        BuyMinion buy = Label("buy", conscript.transform, "Buy").gameObject.AddComponent<BuyMinion>();
        buy.minText = god.conscriptText;
        god.buyMinionButton = buy.gameObject;
        Host.AddControl("buy", buy.gameObject, buy.cursorClick, buy.cursorEnter, buy.cursorExit);
        var recruits = new ConscriptSelectMinion[3];
        for (int i = 0; i < 3; i++)
        {
            // The recruits are named recruit1 to recruit3, which are also their control names.
            // They sit at local x -3, 0 and 3, y 1, inside the conscript screen.
            ConscriptSelectMinion recruit = recruits[i] = Obj("recruit" + (i + 1), conscript.transform, i * 3 - 3, 1).AddComponent<ConscriptSelectMinion>();
            recruit.sprite = recruit.gameObject.AddComponent<Image>();
            recruit.sprites = sprites;
            recruit.minDescription = god.conscriptText;
            recruit.minColor = dim;
            recruit.buyButton = buy;
            Host.AddControl(recruit.gameObject.name, recruit.gameObject, recruit.clickMinion);
        }
        god.newMin1 = recruits[0];
        god.newMin2 = recruits[1];
        god.newMin3 = recruits[2];

        god.delegeateText = Label("delegateText", delegateScreen.transform);
        god.mininSelectors = new DelegateMinionSelector[5];
        for (int i = 0; i < 5; i++)
        {
            // Five selectors, minion1 to minion5, sit at local x -4, -2, 0, 2 and 4, and all write
            // to the delegate screen's Text.
            DelegateMinionSelector selector = god.mininSelectors[i] = Obj("minion" + (i + 1), delegateScreen.transform, i * 2 - 4, 1).AddComponent<DelegateMinionSelector>();
            selector.sprite = selector.gameObject.AddComponent<Image>();
            selector.sprites = sprites;
            selector.minDescription = god.delegeateText;
            selector.minColor = dim;
            Host.AddControl(selector.gameObject.name, selector.gameObject, selector.clickMinion);
        }
        // Each task button is a Label with an Image and the task script on the same object, and
        // img is set to that Image.
        Pillage pillage = Task<Pillage>("pillage", delegateScreen);
        pillage.img = pillage.GetComponent<Image>();
        Host.AddControl("pillage", pillage.gameObject, pillage.buttonClick, pillage.cursorEnter, pillage.cursorExit);
        Rest rest = Task<Rest>("rest", delegateScreen);
        rest.img = rest.GetComponent<Image>();
        Host.AddControl("rest", rest.gameObject, rest.buttonClick, rest.cursorEnter, rest.cursorExit);
        Train train = Task<Train>("train", delegateScreen);
        train.img = train.GetComponent<Image>();
        Host.AddControl("train", train.gameObject, train.buttonClick, train.cursorEnter, train.cursorExit);
        Guard guard = Task<Guard>("guard", delegateScreen);
        guard.img = guard.GetComponent<Image>();
        Host.AddControl("guard", guard.gameObject, guard.buttonClick, guard.cursorEnter, guard.cursorExit);

        string[] stats = { "beefiness", "larceny", "mathematics", "zealousness", "serendipity" };
        for (int i = 0; i < 5; i++)
        {
            BuyUpgrade stat = Label(stats[i], upgrade.transform, stats[i]).gameObject.AddComponent<BuyUpgrade>();
            // statName is the word with its first letter raised, so beefiness gives Beefiness.
            // statID is the word's index, 0 to 4, in stats.
            stat.statName = char.ToUpper(stats[i][0]) + stats[i].Substring(1);
            stat.statID = i;
            Host.AddControl(stats[i], stat.gameObject, stat.buyStat, stat.cursorEnter, stat.cursorExit);
        }

        god.slumberObj = Panel("night");
        god.slumberText = Label("nightText", god.slumberObj.transform);
        // The continue button writes to the night panel's text and is given the panel itself.
        SlumberContinue next = Label("continue", god.slumberObj.transform, "Continue").gameObject.AddComponent<SlumberContinue>();
        next.target = god.slumberText;
        next.slumebrGO = god.slumberObj;
        Host.AddControl("continue", next.gameObject, next.NextText);

        god.battleUI = Panel("battle");
        god.selectBattleIcons = new SelectBattleFormation[3];
        god.hudBattleIcons = new BattleIcon[3];
        for (int i = 0; i < 3; i++)
        {
            // Three formation picks and three HUD icons, each at the battle panel's origin. Each
            // icon has health and stamina bar Images as children.
            SelectBattleFormation pick = god.selectBattleIcons[i] = Obj("pick" + (i + 1), god.battleUI.transform).AddComponent<SelectBattleFormation>();
            pick.sprite = pick.gameObject.AddComponent<Image>();
            pick.sprites = sprites;
            Host.AddControl(pick.gameObject.name, pick.gameObject, pick.buttonClick, pick.cursorEnter, pick.cursorExit);
            BattleIcon icon = god.hudBattleIcons[i] = Obj("hud" + (i + 1), god.battleUI.transform).AddComponent<BattleIcon>();
            icon.sprite = icon.gameObject.AddComponent<Image>();
            icon.sprites = sprites;
            icon.minColor = dim;
            icon.healthBar = Obj("health", icon.transform).AddComponent<Image>();
            icon.staminaBar = Obj("stamina", icon.transform).AddComponent<Image>();
        }
        // The boss idle animator is a top-level object at (0.5, -2), active from the start.
        god.playerIdle = Obj("bossIdle", null, 0.5f, -2).AddComponent<Animator>();

        // Every party becomes a prefab, out of the running scene, so its scripts get no Start or
        // Update until an Instantiate copy enters the scene.
        god.AttackParties = new GameObject[parties.Length];
        for (int i = 0; i < parties.Length; i++)
        {
            god.AttackParties[i] = Party(i, parties[i]);
        }
        god.minionsToSpawn = new GameObject[minionNames.Length];
        for (int i = 0; i < minionNames.Length; i++)
        {
            GameObject minion = Obj(minionNames[i]);
            minion.AddComponent<Animator>();
            minion.AddComponent<SpriteRenderer>();
            god.minionsToSpawn[i] = Engine.Prefab(minion);
        }
        god.redText = FloatingText("redText");
        god.greenText = FloatingText("greenText");
    }

    /// <summary>
    /// Builds one prefab from a member string, each letter becoming a child 1.5 units further left,
    /// so CRWH puts its members at x 0, -1.5, -3 and -4.5. The party array always has four slots,
    /// and a shorter string leaves the rest null.
    /// </summary>
    static GameObject Party(int index, string members)
    {
        GameObject root = Obj("party" + index);
        EnemyParty party = root.AddComponent<EnemyParty>();
        party.party = new Character[4];
        for (int i = 0; i < members.Length; i++)
        {
            // C, R and W pick champion, rogue and wizard, and any other letter gives a healer.
            string kind = members[i] == 'C' ? "champion" : members[i] == 'R' ? "rogue" : members[i] == 'W' ? "wizard" : "healer";
            GameObject member = Obj(kind, root.transform, -1.5f * i, 0);
            member.AddComponent<Animator>();
            // Order 10 for the body and 11 for the weapon draws the weapon above the body.
            member.AddComponent<SpriteRenderer>().sortingOrder = 10;
            Obj("weapon", member.transform).AddComponent<SpriteRenderer>().sortingOrder = 11;
            party.party[i] = kind == "champion" ? member.AddComponent<Champion>() : kind == "rogue" ? member.AddComponent<Rogue>()
                : kind == "wizard" ? member.AddComponent<Wizard>() : member.AddComponent<Healer>();
        }
        return Engine.Prefab(root);
    }

    static GameObject FloatingText(string name)
    {
        GameObject text = Obj(name);
        // The FloatingText script's targetText is the Text on its own object. Instantiate's
        // repointing carries that link over to each copy.
        text.AddComponent<FloatingText>().targetText = text.AddComponent<Text>();
        return Engine.Prefab(text);
    }

    /// <summary>
    /// Both sources sit on one object: music takes the songs and effects the one-shot sounds. The
    /// clips are empty named assets.
    /// </summary>
    static void Audio()
    {
        GameObject audio = Obj("audio");
        AudiController controller = audio.AddComponent<AudiController>();
        controller.music = audio.AddComponent<AudioSource>();
        controller.effects = audio.AddComponent<AudioSource>();
        controller.blip = Clip("blip");
        controller.no = Clip("no");
        controller.buyMinion = Clip("buyMinion");
        controller.attack = Clip("attack");
        controller.hurtMinion = Clip("hurtMinion");
        controller.normalSong = Clip("normalSong");
        controller.battleSong = Clip("battleSong");
    }

    /// <summary>
    /// One sprite per minion name, in minionNames order, shared by every selector and icon of the
    /// dungeon.
    /// </summary>
    static Sprite[] Sprites()
    {
        return Array.ConvertAll(minionNames, n => new Sprite { name = n });
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static T Task<T>(string name, GameObject screen) where T : MonoBehaviour, new()
    {
        GameObject button = Label(name, screen.transform, name).gameObject;
        button.AddComponent<Image>();
        return button.AddComponent<T>();
    }

    static GameObject Panel(string name)
    {
        GameObject panel = Obj(name);
        panel.SetActive(false);
        return panel;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Every new object starts in Engine.roots, and setting a parent takes it out again, so roots
    /// holds top-level objects only. The parent is set before localPosition, so x and y are
    /// relative to the parent.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent;
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }
}
