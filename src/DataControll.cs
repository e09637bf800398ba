/*
 * Declares enums for navigation direction, sex, player weapons and weapon projectiles;
 * WeaponPlayer and Weapon list six entries in matching order.
 */
using UnityEngine;
using UnityEngine.UI;

public enum Navigate{
	none,up,down,left,right
}

public enum Sex{
	Man,
	Woman
}

public enum WeaponPlayer{
	Hammer,
	GunCon,
	Shotgun,
	Aka,
	GunIce,
	GunLazer	
}

public enum Weapon{
	Hammer,
	BulletCon,
	BulletShotGun,
	BulletAka,
	BulletGunIce,
	BulletGunLazer
}
