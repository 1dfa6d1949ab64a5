// The start: does the host's part that Unity's scene files and input system do. Builds scene 0,
// then runs frames on typed commands (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the host's controls from typed commands and prints the scene on demand; Start must run
/// before Do, because it hands Engine the scene builder and runs the first frame.
/// </summary>
public static class Host
{
    /// <summary>
    /// One registered control: the object whose activeInHierarchy decides whether it can be used,
    /// and the handlers for click, hover and leave. Enter and exit stay null when not given.
    /// </summary>
    class Control
    {
        public GameObject shown;
        public Action click;
        public Action enter;
        public Action exit;
    }

    /// <summary>
    /// Registered controls in the order added. Names may repeat, as the three back buttons of the
    /// dungeon do, and Use tells them apart by which one is shown. The list is emptied at each
    /// scene build, so handlers of a dropped scene are not kept.
    /// </summary>
    static List<(string name, Control control)> controls = new List<(string, Control)>();

    public static void Main()
    {
        Start();
        string line;
        // Runs one command per line until standard input ends, when ReadLine returns null.
        while ((line = Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    public static void Start()
    {
        Engine.buildScene = index =>
        {
            controls.Clear();
            Console.WriteLine("scene " + index);
            Scenes.Build(index);
        };
        Engine.Load(0);
        // The first frame sends Start to the active scripts of scene 0. Among them,
        // AudiController's Start sets the static instance that Look reads.
        Engine.Frame();
    }

    /// <summary>
    /// A control is clicked, hovered or left when its object is shown.
    /// </summary>
    public static void AddControl(string name, GameObject shown, Action click, Action enter = null, Action exit = null)
    {
        controls.Add((name, new Control { shown = shown, click = click, enter = enter, exit = exit }));
    }

    public static void Do(string line)
    {
        // Splits off the first word as the command and keeps the rest whole as its argument,
        // trimmed below. "wait 1.5" gives the command wait and the argument 1.5, and a blank line
        // gives no words and so the empty case.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words.Length > 0 ? words[0] : "")
        {
            case "":
                break;
            case "click":
                Use(arg, c => c.click);
                break;
            case "hover":
                Use(arg, c => c.enter);
                break;
            case "leave":
                Use(arg, c => c.exit);
                break;
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    Console.WriteLine("wait takes seconds: " + line);
                    break;
                }
                // At 60 frames a second, wait 0.5 runs 30 frames and wait 2 runs 120. Zero,
                // negative values and anything that rounds to no frames run none.
                for (double frames = Math.Round(seconds * 60); frames > 0; frames--)
                {
                    Engine.Frame();
                }
                break;
            case "key":
                // Enum.TryParse is case-sensitive here, so key M matches KeyCode.M but key m does
                // not. The key stays in Input.keysDown for this one frame only, as Engine.Frame
                // clears the set after Update.
                if (!Enum.TryParse(arg, out KeyCode key))
                {
                    Console.WriteLine("no key " + arg);
                    break;
                }
                Input.keysDown.Add(key);
                Engine.Frame();
                break;
            case "mouse":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
                {
                    Console.WriteLine("mouse takes an x in pixels: " + line);
                    break;
                }
                Input.mousePosition = new Vector3(x, 0, 0);
                Engine.Frame();
                break;
            case "look":
                Look();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// Finds a shown control of that name, the last one in registration order if several are shown.
    /// It hands the chosen handler to Engine.Frame, which runs it after Start and before Update. A
    /// null handler, such as a hover on a control without enter, still runs a frame.
    /// </summary>
    static void Use(string name, Func<Control, Action> action)
    {
        Control found = null;
        bool known = false;
        foreach (var (n, c) in controls)
        {
            known |= n == name;
            // activeInHierarchy also counts a control as hidden when any parent panel is inactive,
            // such as the back button of a closed screen.
            if (n == name && c.shown.activeInHierarchy)
            {
                found = c;
            }
        }
        if (found == null)
        {
            // known separates a name that exists but is hidden from a name never registered in
            // this scene.
            Console.WriteLine(known ? name + " is not shown" : "no control " + name);
            return;
        }
        Engine.Frame(action(found));
    }

    /// <summary>
    /// Prints every active object with what it shows, then the song.
    /// </summary>
    static void Look()
    {
        foreach (GameObject go in Engine.roots)
        {
            Look(go, "");
        }
        AudioSource music = AudiController.instance.music;
        Console.WriteLine("song: " + (music.clip == null ? "none" : music.clip.name) + (music.mute ? " (muted)" : ""));
    }

    static void Look(GameObject go, string indent)
    {
        // Checks activeSelf only, since the recursion stops at an inactive object and never
        // reaches its children.
        if (!go.activeSelf)
        {
            return;
        }
        string line = indent + go.name;
        Vector3 p = go.transform.position;
        // This is the world position, parent plus local. Objects at the origin print no
        // coordinates, and of the rotation only the angle about y is shown.
        if (p.x != 0 || p.y != 0)
        {
            line += " at (" + Number(p.x) + ", " + Number(p.y) + ")";
        }
        if (go.transform.eulerAngles.y != 0)
        {
            line += " yaw " + Number(go.transform.eulerAngles.y);
        }
        Text text = go.GetComponent<Text>();
        if (text != null && text.text != "")
        {
            line += " \"" + text.text.Replace("\n", " / ") + "\"";
        }
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            Color c = image.color;
            line += " image " + (image.sprite == null ? "none" : image.sprite.name) + " colour (" + Number(c.r) + ", " + Number(c.g) + ", " + Number(c.b) + ", " + Number(c.a) + ") fill " + Number(image.fillAmount);
        }
        Animator anim = go.GetComponent<Animator>();
        if (anim != null && anim.lastTrigger != null)
        {
            line += " trigger " + anim.lastTrigger;
        }
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            line += " order " + sprite.sortingOrder;
        }
        Console.WriteLine(line);
        foreach (Transform child in go.transform)
        {
            Look(child.gameObject, indent + "  ");
        }
    }

    /// <summary>
    /// At most two decimals, with a dot whatever the machine's culture: 0.5 prints 0.5, 1.234
    /// prints 1.23 and 2 prints 2.
    /// </summary>
    static string Number(float f)
    {
        return f.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
