/*
 * Base ability data; Activate does nothing unless a subclass overrides it.
 */
using UnityEngine;

public class Ability {
    public float staminaCost;
    public float successChance;

    public string tooltip = "A generic ability.";

    public virtual void Activate(Minion target, Minion self) {
    }
}
