/*
 * Keeps weapon and boost data in one JSON string in PlayerPrefs. Start seeds that string from the
 * inspector lists on first run and loads it. It then derives each weapon's bullet capacity from
 * its level and parses a second, separate copy of the weapons into listWeapon. The two save
 * methods write the same key, one with listWeaponInfo and one with listWeapon, each alongside the
 * boost list. ReloadDataWeapon points the active list at listWeapon and recomputes capacities.
 */
using UnityEngine;

[System.Serializable]
public class WeaponInfo
{
	public string nameWeaponType;
	public WeaponPlayer weaponType;
	public int level;
	/// <summary>
	/// Five default upgrade prices, one per upgrade step.
	/// </summary>
	public int[] listPriceUpgrade = new int[5]{10, 20, 30, 40, 50};
	public float[] listDamage;
	public int[] listBullet;
	public bool isLock;
	public int bulletMax;
	public bool isChose;
	public int indexBoxChose = 0;
}
[System.Serializable]
public class DataBoostPlayer
{
	public string boostName;
	public BoostType boostType;
	public int ratio;
	public int amount;
}
[System.Serializable]
public class ObjectJsonSave
{
	public WeaponInfo[] listWeaponInfo;
	public DataBoostPlayer[] listDataBoostItem;
}

public class DataWeapon : TSingleton<DataWeapon> 
{
	public WeaponInfo[] listWeaponInfo;
	public DataBoostPlayer[] listDataBoostItem;

	public WeaponInfo[] listWeapon;
	// Use this for initialization
	void Start()
	{
		// On first run the inspector-set lists are written to prefs and read back. Either way the
		// lists end up built from the saved JSON.
		if(PlayerPrefs.HasKey(Config.JsonWeapon) == false)
		{
			SaveDataToJson();
			GetDataFromJson();
		}
		else
		{
			GetDataFromJson ();
		}
		foreach(WeaponInfo wp in listWeaponInfo)
		{
			// The level indexes listBullet, so it must be below that array's length. For example,
			// level 2 with listBullet {30, 40, 50} gives bulletMax 50.
			wp.bulletMax = wp.listBullet[wp.level];
		}
		// Parsing the JSON again makes listWeapon a separate set of objects. Changes to
		// listWeaponInfo entries do not show up in it.
		listWeapon = GetDataListWeapon ();
	}

	public void SaveDataToJson()
	{
		string data = JsonUtility.ToJson(new ObjectJsonSave()
		{
			listWeaponInfo = this.listWeaponInfo,
			listDataBoostItem = this.listDataBoostItem
		});
		PlayerPrefs.SetString(Config.JsonWeapon, data);
	}

	/// <summary>
	/// Writes listWeapon with the boost list under the same key as SaveDataToJson, so whichever
	/// save runs last decides the stored weapons.
	/// </summary>
	public void SaveDataItemToJson()
	{
		string data = JsonUtility.ToJson(new ObjectJsonSave()
		                                 {
			listWeaponInfo = this.listWeapon,
			listDataBoostItem = this.listDataBoostItem
		});
		PlayerPrefs.SetString(Config.JsonWeapon, data);
	}

	public void GetDataFromJson()
	{
		Debug.Log ("get success");
		string data = PlayerPrefs.GetString(Config.JsonWeapon);
		ObjectJsonSave obj = JsonUtility.FromJson<ObjectJsonSave>(data);
		this.listWeaponInfo = obj.listWeaponInfo;
		this.listDataBoostItem = obj.listDataBoostItem;
	}

	public WeaponInfo[] GetDataListWeapon()
	{
		string data = PlayerPrefs.GetString(Config.JsonWeapon);
		// Each call builds fresh objects from the stored string, with no link to the lists held in
		// the fields.
		ObjectJsonSave obj = JsonUtility.FromJson<ObjectJsonSave>(data);
		return obj.listWeaponInfo;
	}

	public DataBoostPlayer[] GetDataListItem()
	{
		string data = PlayerPrefs.GetString(Config.JsonWeapon);
		ObjectJsonSave obj = JsonUtility.FromJson<ObjectJsonSave>(data);
		return obj.listDataBoostItem;
	}

	public void ReloadDataWeapon()
	{
		Debug.Log ("Reload data weapon");
		// After this assignment both fields refer to the same array, so later edits through either
		// one are shared.
		listWeaponInfo = listWeapon;
		ReloadBulletMax ();
	}

	public void ReloadBulletMax()
	{
		foreach(WeaponInfo wp in listWeaponInfo)
		{
			wp.bulletMax = wp.listBullet[wp.level];
		}
	}
}
