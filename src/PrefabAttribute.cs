/*
 * Class attribute carrying a name and a persistence flag; the one-argument constructor sets
 * Persistent to false, and Inherited lets subclasses carry it.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public class PrefabAttribute : Attribute
{
    public readonly string Name;
    public readonly bool Persistent;

    public PrefabAttribute(string name, bool persistent)
    {
        Name = name;
        Persistent = persistent;
    }

    public PrefabAttribute(string name)
    {
        Name = name;
        Persistent = false;
    }
}
