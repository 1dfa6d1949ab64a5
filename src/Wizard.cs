/*
 * Adventurer whose stats are rolled in Start. Mathematics falls in 15 to 24, and every other stat
 * falls in 5 to 14, because Random.Range with int arguments excludes the upper bound.
 */
using UnityEngine;

public class Wizard : Character
{

    void Start()
    {
        initChar();
        stats = new Minion();
        stats.beefiness = Random.Range(5,15);
        stats.larceny = Random.Range(5,15);
        stats.mathematics =Random.Range(15,25);
        stats.zealousness = Random.Range(5,15);
        stats.serendipity = Random.Range(5, 15);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
