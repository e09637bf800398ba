/*
 * ObjectItem ties a boost type to a sprite. ItemUse shows the first entry matching the given boost
 * type at the player's position and activates itself; when nothing matches, it does nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class ObjectItem{
	public string _name;
	public BoostType itemType;
	public Sprite spr;
}

public class ItemUse : MonoBehaviour {

	// Use this for initialization
	public SpriteRenderer spriteRender;
	public ObjectItem[] listObjectItem;

	public void PlayItem(BoostType type){
		foreach(ObjectItem obj in listObjectItem){
			if(obj.itemType == type){
				spriteRender.sprite = obj.spr;
				this.transform.position = PlayerController.Instance.transform.position;
				this.gameObject.SetActive(true);
				return;
			}
		}

	}
	
}
