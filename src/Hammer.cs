/*
 * Sets the hammer's damage on start from the player's current weapon data, indexed by that
 * weapon's level.
 */
using UnityEngine;

public class Hammer : Bullet
{
	// Use this for initialization
	void Start () 
	{
		int level = PlayerController.Instance.weaponInfoData.level;
		damage = PlayerController.Instance.weaponInfoData.listDamage[level];
	}

	public override void OnTriggerEnter2D(Collider2D col)
	{
	}
}
