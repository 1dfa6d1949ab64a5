/*
 * Button that sets the selected minion to training. It appears undimmed only while that minion is
 * training, and it shows a tooltip after 0.3 seconds of hover.
 */
using UnityEngine;
using UnityEngine.UI;

public class Train : MonoBehaviour {

    public Image img;
    bool cursorOver;
    float cursorTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        if (GOD.activeMinion == null || GOD.activeMinion.state != Minion.TASKS.training)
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
                GOD.setToolTip("Train.\nChoo choo! All aboard the buff train!\nMay cause weariness.");
            }
        }
    }

    void OnDisable()
    {
        cursorOver = false;
    }

    /// <summary>
    /// Only a missing selection is refused. Whatever task the minion had before, it becomes
    /// training.
    /// </summary>
    public void buttonClick()
    {
        if (GOD.activeMinion == null)
        {
            AudiController.playNo();
            return;
        }

        // When a guard is moved to training, the defender count drops by one. That frees a slot
        // for Guard's two-defender cap.
        if (GOD.activeMinion.state == Minion.TASKS.guarding)
        {
            GOD.defenders--;
        }
        GOD.activeMinion.state = Minion.TASKS.training;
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
