/*
 * Icon for choosing one minion's place in the battle line. The tooltip names the slot from
 * GOD.battleRowPicking: 0 is front, 1 is middle and any other value is rear. A click passes the
 * minion to GOD.selectPosition and hides the icon, so the same minion cannot be picked again until
 * setup shows the icon once more.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectBattleFormation : MonoBehaviour {

    public Image sprite;
    public Sprite[] sprites;
    public Text minDescription;
    public Color minColor;
    public Minion minion;
    public bool imActive = true;

    bool cursorOver;
    float cursorTime;

    void Update()
    {
        if (cursorOver)
        {
            cursorTime += Time.deltaTime;
            if (cursorTime > .3f)
            {
                if(GOD.battleRowPicking == 0)
                    GOD.setToolTip("Select front combatant\n-"+ minion.name +"-");
                else if (GOD.battleRowPicking == 1)
                    GOD.setToolTip("Select middle Combatent\n-" + minion.name + "-");
                else
                    GOD.setToolTip("Select rear Combatent\n-" + minion.name + "-");
            }

        }
    }

    void OnDisable()
    {
        cursorOver = false;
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

    public void setup(Minion m)
    {
        gameObject.SetActive(true);
        sprite.sprite = sprites[m.imageId];
        minion = m;
        // Resetting the hover state stops a tooltip for the newly bound minion from appearing
        // without a fresh cursor entry.
        cursorOver = false;
    }

    public void buttonClick()
    {
        GOD.selectPosition(minion);
        gameObject.SetActive(false);
        AudiController.playBlip();
    }
	
}
