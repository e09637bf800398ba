/*
 * Item pairs a name with a weight for ItemManager's weighted draw; ObjectDrop maps a drop type to
 * a sprite.
 */
using UnityEngine;
using System;

public class Item : MonoBehaviour {

	// Use this for initialization
	public string nameItem;
	public int ratio;
	
}
[Serializable]
public class ObjectDrop{
	public string name;
	public Sprite sprite;
	public TypeDrop typeDrop;
}
