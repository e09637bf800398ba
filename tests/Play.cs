using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the host as a player would: a fresh start with empty PlayerPrefs in memory,
/// typed commands, and the objects of the running scenes to look at.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.FilePath = null;
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(1);
        Quiet(() => HostGame.Start(null));
    }

    /// <summary>
    /// Runs typed commands and returns what the game printed meanwhile.
    /// </summary>
    protected static string Run(params string[] lines)
    {
        return Quiet(() =>
        {
            foreach (string line in lines)
                HostGame.Execute(line);
        });
    }

    static string Quiet(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(old); }
        return output.ToString();
    }

    /// <summary>
    /// The first object of that name that is active in its hierarchy, or null.
    /// </summary>
    protected static GameObject Find(string name)
    {
        foreach (GameObject root in Engine.Roots())
        {
            GameObject go = Find(root.transform, name);
            if (go != null)
                return go;
        }
        return null;
    }

    static GameObject Find(Transform t, string name)
    {
        if (!t.gameObject.activeInHierarchy)
            return null;
        if (t.gameObject.name == name)
            return t.gameObject;
        for (int i = 0; i < t.childCount; i++)
        {
            GameObject go = Find(t.GetChild(i), name);
            if (go != null)
                return go;
        }
        return null;
    }

    static readonly string[] Enemies = { "Zombie1", "Zombie2", "Zombie3", "Dog" };

    /// <summary>
    /// The active objects that match.
    /// </summary>
    protected static List<GameObject> All(Func<GameObject, bool> match)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject root in Engine.Roots())
            All(root.transform, match, found);
        return found;
    }

    static void All(Transform t, Func<GameObject, bool> match, List<GameObject> found)
    {
        if (!t.gameObject.activeInHierarchy)
            return;
        if (match(t.gameObject))
            found.Add(t.gameObject);
        for (int i = 0; i < t.childCount; i++)
            All(t.GetChild(i), match, found);
    }

    /// <summary>
    /// The live enemies (active, not yet dead).
    /// </summary>
    protected static List<GameObject> Alive()
    {
        return All(go => Array.IndexOf(Enemies, go.name) >= 0 && !go.GetComponent<Body>().isDie);
    }

    protected static bool Shown(string name)
    {
        return Find(name) != null;
    }

    protected static string TextOf(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// From the splash to the menu.
    /// </summary>
    protected static void ToMenu()
    {
        Run("frames 5", "click ButtonPlay", "frames 10");
    }

    /// <summary>
    /// From the splash through the map into a mission, briefing closed and tutorial done, time running.
    /// </summary>
    protected static void ToMission(int mission)
    {
        ToMenu();
        Run("click Mission" + mission, "click ButtonPlayMission", "frames 70", "click ButtonIntroOk", "frames 60",
            "click ButtonTutorialDone");
    }
}
