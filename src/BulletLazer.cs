/*
 * Sets the laser bullet's damage on start by reading its weapon type's entry in the weapon table
 * and indexing its damage list by that weapon's upgrade level.
 */
using UnityEngine;

public class BulletLazer : Bullet 
{
	// Use this for initialization
	void Start () 
	{
		int level = TSingleton<DataWeapon>.Instance.listWeaponInfo[(int)weaponType].level;
		damage = TSingleton<DataWeapon>.Instance.listWeaponInfo[(int)weaponType].listDamage[level];
	}

	public override void OnTriggerEnter2D(Collider2D other)
	{
	}
}
