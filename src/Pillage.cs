/*
 * Button that sends the selected minion raiding. It is dimmed unless that minion is already
 * raiding, and it shows a tooltip after 0.3 seconds of hover.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pillage : MonoBehaviour {
    public Image img;
    bool cursorOver;
    float cursorTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        if (GOD.activeMinion == null || GOD.activeMinion.state != Minion.TASKS.raiding)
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
                GOD.setToolTip("Pillage local villages.\nGood way to get some shinies.\nMay make townsfolk unhappy.");
            }
        }
	}
    void OnDisable()
    {
        cursorOver = false;
    }
    /// <summary>
    /// Any selected minion can be sent whatever its current task. Only a missing selection is
    /// refused.
    /// </summary>
    public void buttonClick()
    {
        if(GOD.activeMinion == null)
        {
            AudiController.playNo();
            return;
        }
        // A minion leaving guarding frees one of the two defender slots that Guard counts. This
        // check has to read the old state before the state is overwritten below.
        if (GOD.activeMinion.state == Minion.TASKS.guarding)
        {
            GOD.defenders--;
        }
        GOD.activeMinion.state = Minion.TASKS.raiding;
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
