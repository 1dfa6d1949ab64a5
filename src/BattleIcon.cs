using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One portrait per minion in battle, with bars that follow that minion's health and stamina each
/// frame.
/// </summary>
public class BattleIcon : MonoBehaviour {

    public Image sprite;
    public Sprite[] sprites;
    public Text minDescription;
    Minion minion;
    public static BattleIcon active;
    public Color minColor;
    public Image healthBar;
    public Image staminaBar;
    public bool imActive = true;
	// Update is called once per frame
	void Update () {

        if (imActive)
        {
           
            // Only one icon stays marked active; the others drop their flag and dim once another
            // is chosen.
            if (active != this)
            {
                imActive = false;
                sprite.color = minColor;
            }
        }

        if (minion != null)
        {
            // The maxima are assumed above zero, or the fill becomes NaN or infinite.
            healthBar.fillAmount = minion.health / minion.maxHealth;
            staminaBar.fillAmount = minion.stamina / minion.maxStamina;
        }
	}


    public void  makeActive()
    {
        imActive = true;
        active = this;
        sprite.color = Color.white;
    
    }

    public void setup(Minion m)
    {
        gameObject.SetActive(true);
        // imageId must index into sprites; the subclasses use 0 to 4.
        sprite.sprite = sprites[m.imageId];
        minion = m;
    }
}
