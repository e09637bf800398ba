/*
 * Serializable class with no fields, so it carries nothing but its type.
 */
using UnityEngine;

[System.Serializable]
public class KillEnemy
{
	
}
