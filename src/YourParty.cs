/*
 * Holds the party's Character array and publishes this component as the static instance when Start
 * runs.
 */
using UnityEngine;

public class YourParty : MonoBehaviour
{
    public static YourParty instance;
    public Character[] party;
    void Start()
    {
        instance = this;
    }
}
