/*
 * Moves an enemy party as one group. Start publishes the party through a static instance and gives
 * each member its own draw-order band. Update waits briefly, marches right with walk animations,
 * and halts at x = -3 with idle. startAttack reaches the party only through instance, so Start
 * must have run and Killed must not have cleared it.
 */
using UnityEngine;

public class EnemyParty : MonoBehaviour {
    public Character[] party;

    public static EnemyParty instance;
    private float startMarch = 0.1f;
    private float marchSpeed = 2.0f;
    private bool readyToMarch = true;
    public bool marching = false;
    // Use this for initialization
    void Start () {
        instance = this;
		for (int i = 0; i < party.Length; i++) {
            if (party[i] != null) {
                // Member 0 gets base 1000, member 1 gets 900, and so on, so earlier slots draw in
                // front. Null slots are skipped but still use up their band.
                party[i].changeLayer(1000-i*100);
                party[i].restingLayer = 1000 - i * 100;
            }
        }
	}

    public static void startAttack() {
        instance.attackWalking();
    }

    private void attackWalking()
    {
        foreach (Character member in party) {
            if (member != null) {
                member.attack();
            }
        }
    }

    private void startWalking() {
        foreach (Character member in party)
        {
            if (member != null)
            {
                member.walk();
            }
        }
    }

    private void stopWalking() {
        foreach (Character member in party)
        {
            if (member != null)
            {
                member.idle();
            }
        }
    }

    public void Killed() {
        instance = null;
        Destroy(this.gameObject);
    }
    // Update is called once per frame
    void Update () {
        if (readyToMarch) {
            startMarch -= Time.deltaTime;
        }
        if (startMarch < 0 && !marching) {
            startWalking();
            marching = true;
        }
        if (marching) {
            // Moves marchSpeed units, 2 per second, along x.
            this.transform.position = new Vector3(this.transform.position.x + Time.deltaTime * marchSpeed, this.transform.position.y, this.transform.position.z);
        }
        // Once x reaches -3 the party stops. readyToMarch stays false, so the countdown and this
        // stop never run again and the march happens only once.
        if (readyToMarch && this.transform.position.x >= -3)
        {
            readyToMarch = false;
            marching = false;
            startMarch = 0.2f;
            stopWalking();
        }
    }
}
