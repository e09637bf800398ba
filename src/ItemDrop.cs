/*
 * Shows the sprite for a drop type at the player's position and activates itself. The first
 * matching entry wins, and no match does nothing.
 */
using UnityEngine;

public class ItemDrop : MonoBehaviour {
	
	// Use this for initialization
	public SpriteRenderer spriteRender;
	public ObjectDrop[] listObjectDrop;

	public void PlayItem(TypeDrop type){
		foreach(ObjectDrop obj in listObjectDrop){
			if(obj.typeDrop == type){
				spriteRender.sprite = obj.sprite;
				this.transform.position = PlayerController.Instance.transform.position;
				this.gameObject.SetActive(true);
				return;
			}
		}

	}

	
}
