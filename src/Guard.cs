/*
 * Button that sets the selected minion, GOD.activeMinion, to guarding while keeping GOD.defenders
 * at two or fewer. Each frame the button is dimmed unless that minion is guarding. After 0.3
 * seconds of hover it shows a tooltip. Pillage, Rest and Train decrement the same counter when
 * they move a minion off guarding.
 */
using UnityEngine;
using UnityEngine.UI;

public class Guard : MonoBehaviour {

    public Image img;
    bool cursorOver;
    float cursorTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        if (GOD.activeMinion == null || GOD.activeMinion.state != Minion.TASKS.guarding)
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
                GOD.setToolTip("Defend from pesky adventurers.\nYou may have 2 minions actively defending you.\nThe confined space would lead to trouble if there was more.");
            }
        }
    }

    void OnDisable()
    {
        cursorOver = false;
    }

    public void buttonClick()
    {
        // With no minion selected the click is refused, and nothing changes.
        if (GOD.activeMinion == null)
        {
            AudiController.playNo();
            return;
        }
        // A minion already guarding is not refused once the cap is full.
        if (GOD.defenders >= 2 && GOD.activeMinion.state != Minion.TASKS.guarding)
        {
            AudiController.playNo();
            return;
        }
        // The counter rises only when a minion changes into guarding, so clicking Guard again on
        // the same minion does not count it twice.
        if (GOD.activeMinion.state != Minion.TASKS.guarding)
        {
            GOD.defenders++;
        }
        GOD.activeMinion.state = Minion.TASKS.guarding;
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
