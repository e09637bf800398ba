/*
 * Builds the in-game boost bar on start. For each boost entry with a positive amount, it clones
 * the slot template under the content parent and gives the clone that shared entry plus the sprite
 * indexed by its boost type. It then activates the clone, and the slot's own Start draws the icon
 * and count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChoseItemManagerInGame : MonoBehaviour {

	public Transform content;
	public GameObject itemObjectFrame;

	public Sprite[] listSpriteItem;
	public Button[] listButtonItem;

	// Use this for initialization
	void Start () 
	{
		InitItem();
	}

	void InitItem()
	{
		foreach(DataBoostPlayer item in TSingleton<DataWeapon>.Instance.listDataBoostItem)
		{
			if(item.amount > 0)
			{
				GameObject itemObj = Instantiate(itemObjectFrame);
				ChoseItemInGame itemSlot = itemObj.GetComponent<ChoseItemInGame>();
				itemSlot.dataBoostItem = item;
				itemObj.transform.SetParent(content);
				itemObj.transform.localScale = Vector3.one;
				// The boost type's enum value indexes the sprite array, so the sprites must be in
				// the same order as the enum.
				itemSlot.sprImage = listSpriteItem[(int)itemSlot.dataBoostItem.boostType];
				itemSlot.img.SetNativeSize();
				//set Active...
				itemObj.SetActive(true);
			}
		}
	}
}
