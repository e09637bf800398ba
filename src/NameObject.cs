/*
 * Shared string names used to request pooled objects and to name saved keys, so every caller uses
 * one spelling. For example, RocketHelicopter is the pool name the helicopter asks for when
 * dropping rockets. WeaponBox4 is the key saved when the fourth weapon box is unlocked and checked
 * later with PlayerPrefs.HasKey.
 */
using UnityEngine;

public class NameObject : MonoBehaviour {

	public NameObject(){

	}

	public static string EffectDieNormal = "EffectDieNormal";
	public static string EffectDieFire = "EffectDieFire";
	public static string Zombie1 = "Zombie1";
	public static string Zombie2 = "Zombie2";
	public static string Zombie3 = "Zombie3";
	public static string Zombie4 = "Zombie4";
	public static string Zombie5 = "Zombie5";
	public static string Zombie6 = "Zombie6";
	public static string Dog = "Dog";
	public static string Blood1 = "Blood1";
	public static string Blood2= "Blood2";
	public static string Blood3 = "Blood3";
	public static string Blood4 = "Blood4";
	public static string Blood5 = "Blood5";
	public static string Blood6 = "Blood6";

	public static string Coin = "Coin";
	public static string Gem = "Gem";
	public static string Zombie1DieNormal = "Zombie1DieNormal";
	public static string Zombie2DieNormal = "Zombie2DieNormal";


	public static string BulletBoss1 = "BulletBoss1";
	public static string BulletBoss2 = "BulletBoss2";
	public static string EffectBulletBoss1 = "EffectBulletBoss1";


	public static string CaseBulletAk = "CaseBulletAk";
	public static string CaseBulletShotGun = "CaseBulletShotGun";
	public static string CaseBulletGunCon = "CaseBulletGunCon";
	public static string Hurt = "Hurt";
	//dropitem
	public static string BigAmmor = "BigAmmor";
	public static string SmallAmmor = "SmallAmmor";
	public static string BlockIce = "BlockIce";
	public static string RocketHelicopter = "RocketHelicopter";
	public static string Explosion = "Explosion";

	public static string Box = "Box";
	public static string Gas = "Gas";
	public static string TextCoin = "TextCoin";

	/// <summary>
	/// Keys marking the fourth weapon and item boxes as unlocked once saved.
	/// </summary>
	public static string WeaponBox4 = "WeaponBox4";
	public static string ItemBox4 = "ItemBox4";

	public static string BigCoin = "BigCoin";
	public static string Point = "Point";
	public static string BulletCon = "BulletCon";
}
