/*
 * Serializable pair of minute and seconds integers, with no range checks.
 */
using UnityEngine;

[System.Serializable]
public class ObjectTaskTime
{
    public int minute;
    public int seconds;
}
