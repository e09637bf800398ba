/*
 * Holds a table of enemy stats that can be edited in the inspector and reaches it through a static
 * instance set in Awake. Because of ExecuteInEditMode, Awake also runs in the editor. A lookup
 * scans the array and returns the first entry whose name matches exactly, or null.
 */
using UnityEngine;

[System.Serializable]
public class DataEnemy
{
	public string myName;
	public bool isDie;
	/// <summary>
	/// Per-level arrays: an enemy's level field indexes hp and damage, so each array needs more
	/// entries than the highest level used.
	/// </summary>
	public float[] hp;
	public float[] damage;
	public int level;
	public float moveSpeed;
	public float attackSpeed;
	public int score;
	public int coin;
	public float experience;
}
[System.Serializable]
public class PropertiesObject
{
	[SerializeField]
	public DataEnemy[] bodyObject;
}

[ExecuteInEditMode]
public class DataObject : MonoBehaviour 
{
	public PropertiesObject obj;
	public static DataObject Instance;
	void Awake()
	{
		Instance = this;
	}
	
	public DataEnemy GetDataEnemy(string nameEnemy)
	{
		foreach(DataEnemy data in obj.bodyObject)
		{
			if(data.myName.Equals(nameEnemy))
			{
				return data;
			}
		}
		return null;
	}
}
