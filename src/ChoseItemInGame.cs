/*
 * Runs one in-game boost slot. It shows the slot's icon and remaining amount. On click it spends
 * one unit and applies armour or health to the player by boost type. It then re-syncs with the
 * shared boost list, saves the weapon and boost data, and plays the item effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChoseItemInGame : MonoBehaviour {

	public DataBoostPlayer dataBoostItem;
	public Sprite sprImage;
	public Image img;
	public Text textAmount;


	// Use this for initialization
	void Start () 
	{
		UpdateUI();
	}

	public void UpdateUI()
	{
		img.sprite = sprImage;
		img.SetNativeSize ();
		textAmount.text = dataBoostItem.amount.ToString ();
	}

	/// <summary>
	/// Rebinds the slot to the entry in the shared boost list with the same type; if several
	/// entries share a type, the last one wins. It then redraws the icon and count.
	/// </summary>
	void ReloadData()
	{
		foreach (DataBoostPlayer item in TSingleton<DataWeapon>.Instance.listDataBoostItem)
		{
			if(dataBoostItem.boostType == item.boostType)
			{
				dataBoostItem = item;
			}
		}
		UpdateUI ();
	}

	public void FuncClick()
	{
		// At zero the click only plays a warning sound, spends nothing and saves nothing.
		if(dataBoostItem.amount == 0)
		{
			Singleton<SoundManager>.Instance.PlayClip(SoundType.NotEnoughBullet);
			return;
		}
		dataBoostItem.amount--;
		switch(dataBoostItem.boostType)
		{
		case BoostType.Ammor25:
			PlayerController.Instance.BuffAmmor (25);
			break;
		case BoostType.Ammor50:
			PlayerController.Instance.BuffAmmor (50);
			break;
		case BoostType.Health25:
			PlayerController.Instance.BuffHealth ();
			break;
		case BoostType.Health50:
			PlayerController.Instance.BuffHealth50 ();
			break;
		}
		// The reload runs before the save so the UI count matches what is written, and the effect
		// is played for the boost type after the reload.
		ReloadData ();
		DataWeapon.Instance.SaveDataItemToJson ();

		//show boost bullet...
		GameManager_Controll.Instance.itemUse.PlayItem(dataBoostItem.boostType);
	}
}
