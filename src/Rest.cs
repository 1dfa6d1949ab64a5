/*
 * Button that puts the selected minion to rest. It appears undimmed only while that minion is
 * resting, and it shows a tooltip after 0.3 seconds of hover.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rest : MonoBehaviour {

    public Image img;
    bool cursorOver;
    float cursorTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        if (GOD.activeMinion == null || GOD.activeMinion.state != Minion.TASKS.resting)
        {
            img.color = new Color(.6f, .6f, .6f, 1.0f);
        }
        else
        {
            img.color = Color.white;
        }
        if (cursorOver)
        {
            cursorTime += Time.deltaTime;
            if (cursorTime > .3f)
            {
                GOD.setToolTip("Rest.\nHide away in a cave, lie down, close eyes, wait.\nShould slowly restore wounds.\nHealing may be faster if you have a healer...");
            }
        }
    }
    void OnDisable()
    {
        cursorOver = false;
    }
    /// <summary>
    /// Refuses only when no minion is selected. From any other task the minion is switched to
    /// resting.
    /// </summary>
    public void buttonClick()
    {
        if (GOD.activeMinion == null)
        {
            AudiController.playNo();
            return;
        }
        // Leaving guarding gives back a defender slot. The state is compared before it changes, so
        // the counter drops only for a minion that actually was guarding.
        if (GOD.activeMinion.state == Minion.TASKS.guarding)
        {
            GOD.defenders--;
        }
        GOD.activeMinion.state = Minion.TASKS.resting;
        AudiController.playBlip();
        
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
}
