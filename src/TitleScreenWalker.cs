/*
 * Title-screen parade. After a 3.5-second delay the object slides left at 1.5 units per second,
 * carrying one randomly chosen monster. Each time it passes x = -14 it jumps back to its starting
 * x and picks a new monster.
 */
using UnityEngine;

public class TitleScreenWalker : MonoBehaviour {
    public Animator[] monsters;
    float homex;
    float delay = 3.5f;

	// Use this for initialization
	void Start () {
        homex = transform.position.x;
        foreach(Animator anim in monsters)
        {
            anim.SetTrigger("walk");
        }
        pickRandomActive();
	}
	
	// Update is called once per frame
	void Update () {

        // The delay keeps counting down after it reaches zero, which has no effect because only a
        // positive value blocks movement.
        delay -= Time.deltaTime;
        if(delay > 0)
        {
            return;
        }


        float speed = 1.5f;
        transform.position = new Vector3(transform.position.x - Time.deltaTime * speed, transform.position.y, transform.position.z);
        if(transform.position.x < -14)
        {
            transform.position = new Vector3(homex, transform.position.y, transform.position.z);
            pickRandomActive();
        }
	}

    void pickRandomActive()
    {
        foreach (Animator anim in monsters)
        {
            anim.gameObject.SetActive(false);
        }

        // Random.Range with int arguments excludes the upper bound, so for a non-empty array rand
        // is a valid index and exactly one monster is shown.
        int rand = Random.Range(0, monsters.Length);
        for(int i = 0; i < monsters.Length; i++)
        {
            if(rand == i)
            {
                monsters[i].gameObject.SetActive(true);
                monsters[i].SetTrigger("walk");
            }
        }
    }
}
