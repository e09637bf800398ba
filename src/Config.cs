using UnityEngine;

/// <summary>
/// Shared PlayerPrefs key names, animation names and horizontal limits.
/// </summary>
public class Config : MonoBehaviour {
	/// <summary>
	/// The name animation walk.
	/// </summary>
	public static string AniWalk = "Walk";
	/// <summary>
	/// The name animaion attack.
	/// </summary>
	public static string AniAttack = "Actack";
	/// <summary>
	/// The name animaion die.
	/// </summary>
	public static string AniDie = "Die";
	/// <summary>
	/// The key level header.
	/// </summary>
	public static string LevelGame = "Mission";
	/// <summary>
	/// The key saves coin.
	/// </summary>
	public static string Coin = "Coin";
	/// <summary>
	/// The name point.
	/// </summary>
	public static string Score = "Score";
	/// <summary>
	/// The key save gem.
	/// </summary>
	public static string Gem = "Gem";
	/// <summary>
	/// The key save Lottery.
	/// </summary>
	public static string CardFree = "CardFree";
	/// <summary>
	/// The key level boss number of the map number.
	/// </summary>
	public static string countLevelBoss = "CountLevelBoss";
	/// <summary>
	/// The current boss.
	/// </summary>
	public static string CurrentBoss = "CurrentBoss";
	/// <summary>
	/// The music volume.
	/// </summary>
	public static string MusicVolume = "MusicVolume";
	/// <summary>
	/// The sound volume.
	/// </summary>
	public static string SoundVolume = "SoundVolume";
	/// <summary>
	/// The key json weapon.
	/// </summary>
	public static string JsonWeapon = "JsonWeapon";
	/// <summary>
	/// The level player.
	/// </summary>
	public static string LevelPlayer = "LevelPlayer";
	/// <summary>
	/// The experience player.
	/// </summary>
	public static string ExperiencePlayer = "ExperiencePlayer";
	/// <summary>
	/// The experience player capacity.
	/// </summary>
	public static string ExperiencePlayerCapacity = "ExperiencePlayerCapacity";
	/// <summary>
	/// The mission star.
	/// </summary>
	public static string MissionStar = "MissionStar";
	/// <summary>
	/// The unlock map2.
	/// </summary>
	public static string UnlockMap2 = "UnlockMap2";
	/// <summary>
	/// The unlock map3.
	/// </summary>
	public static string UnlockMap3 = "UnlockMap3";
	/// <summary>
	/// The limit x left.
	/// </summary>
	public static float LimitXLeft = -3.5f;
	/// <summary>
	/// The limit x right.
	/// </summary>
	public static float LimitXRight = 20.5f;
	/// <summary>
	/// The tutorial menu.
	/// </summary>
	public static string TutorialMenu = "TutorialMenu";
	/// <summary>
	/// The tutorial equip weapon.
	/// </summary>
	public static string TutorialEquipWeapon = "TutorialEquipWeapon";
	/// <summary>
	/// The tutorial in game.
	/// </summary>
	public static string TutorialInGame = "TutorialInGame";
	/// <summary>
	/// The remove ads.
	/// </summary>
	public static string RemoveAds = "RemoveAds";
	/// <summary>
	/// The never rate.
	/// </summary>
	public static string NeverRate = "NeverRate";
	/// <summary>
	/// The count rate.
	/// </summary>
	public static string CountRate = "CountRate";
}
