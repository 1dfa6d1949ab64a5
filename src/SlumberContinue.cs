/*
 * Shows one queued night result per click. Once GOD.slumberResults is empty it hides the panel,
 * then starts a battle if GOD.enemyAttack is zero or more and opens the menu otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlumberContinue : MonoBehaviour {
    public Text target;
    public GameObject slumebrGO;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void NextText()
    {
        AudiController.playBlip();
        if (GOD.slumberResults.Count > 0)
        {
            target.text = GOD.slumberResults.Dequeue();
        }
        else
        {
            slumebrGO.SetActive(false);
            if (GOD.enemyAttack >= 0)
            {
                GOD.startBattle();
            }
            else
            {
                GOD.startMenu();
            }
        }
    }
}
