/*
 * Serializable data holding an index that TaskBoss uses to pick a boss.
 */
using UnityEngine;

[System.Serializable]
public class Boss
{
    public int bossIndex;
}
