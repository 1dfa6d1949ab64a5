using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes with its own commands and returns what they print.
/// </summary>
public static class Play
{
    static StringWriter output;

    public static void Start()
    {
        UnityEngine.Random.InitState(1);
        output = new StringWriter();
        Console.SetOut(output);
        Host.Start();
    }

    public static string Do(params string[] lines)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string line in lines)
        {
            Host.Do(line);
        }
        return output.ToString().Substring(from);
    }

    /// <summary>
    /// A new run through the intro to the dungeon's menu.
    /// </summary>
    public static void ToMenu()
    {
        Start();
        Do("click play", "click next", "click next", "click next", "click next");
    }

    /// <summary>
    /// Every object of the running scene with that name, shown or not, nearest the top first.
    /// </summary>
    public static List<GameObject> All(string name)
    {
        var found = new List<GameObject>();
        var queue = new Queue<Transform>();
        Engine.roots.ForEach(r => queue.Enqueue(r.transform));
        while (queue.Count > 0)
        {
            Transform t = queue.Dequeue();
            if (t.gameObject.name == name)
            {
                found.Add(t.gameObject);
            }
            foreach (Transform child in t)
            {
                queue.Enqueue(child);
            }
        }
        return found;
    }

    public static GameObject Find(string name)
    {
        return All(name)[0];
    }

    public static bool Shown(string name)
    {
        return Find(name).activeInHierarchy;
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }
}
