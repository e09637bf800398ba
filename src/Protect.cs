/*
 * Serializable data holding a single float hit-point value, hp.
 */
using UnityEngine;

[System.Serializable]
public class Protect
{
    public float hp;
}
