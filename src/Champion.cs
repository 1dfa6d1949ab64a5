using UnityEngine;

public class Champion : Character  {

	// Use this for initialization
	void Start () {
        // Runs first so that anim is set before any animation trigger.
        initChar();
        stats = new Minion();
        // The int Random.Range excludes its upper bound: beefiness is 15..24 and the others are
        // 5..14.
        stats.beefiness = Random.Range(15,25);
        stats.larceny = Random.Range(5, 15);
        stats.mathematics = Random.Range(5, 15);
        stats.zealousness = Random.Range(5, 15);
        stats.serendipity = Random.Range(5, 15);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
