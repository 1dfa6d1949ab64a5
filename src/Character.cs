/*
 * Gives a character an Animator and a Minion stat block, fires named animation triggers, and
 * restacks sprite draw order. attack, walk and idle use anim, which initChar fills from the
 * object's own Animator.
 */
using UnityEngine;

public class Character : MonoBehaviour {

    public Animator anim;
    public Minion stats;
    public int restingLayer;
    // Use this for initialization
    public void initChar() {
        anim = GetComponent<Animator>();
    }

    public virtual void attack () {
        anim.SetTrigger("Attack");
    }

    public virtual void walk () {
        anim.SetTrigger("walk");
    }

    public virtual void idle()
    {
        anim.SetTrigger("idle");
    }

    public virtual void action() {

    }

    public void changeLayer(int newBase) {
        changeLayer(gameObject.transform, newBase);
    }

    public void changeLayer(Transform ob, int newBase) {
        SpriteRenderer spriteRenderer = ob.GetComponent<SpriteRenderer>();
        if (spriteRenderer != null) {
            // Keeps the last two digits and swaps the hundreds base: order 1037 with newBase 800
            // becomes 37 + 800 = 837.
            spriteRenderer.sortingOrder = spriteRenderer.sortingOrder % 100 + newBase;
        }
        // Recursion carries the new base to nested sprites.
        foreach (Transform child in ob.transform) {
            changeLayer(child, newBase);
        }
    }
}
