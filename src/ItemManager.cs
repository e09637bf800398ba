/*
 * Picks an item name by a weighted random draw over listRatio, using either every entry or all
 * entries but the first.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {

	public Item[] listRatio;

	// Use this for initialization

	//tinh ra va tra ve string ten item random theo ratio
	public  string GetNameItem(){
		int sumRatio = 0;
		foreach(Item item in  listRatio){
			sumRatio += item.ratio;
		}
		int ran = Random.Range(0, sumRatio);
		foreach(Item item in  listRatio){
			// Weights 5, 3 and 2 sum to 10; a draw of 6 becomes 1, then -2, so the second item is
			// picked.
			ran = ran - item.ratio;
			if(ran < 0){
				return item.nameItem;
			}
		}
		// Reached when every weight is zero or the list is empty, since ran then never drops below
		// zero.
		return "Coin";
	}

	public string GetNameItemNotCoin(){
		int sumRatio = 0;
		// Index 0 is left out of the draw; its name is returned only as the fallback at the end.
		for(int i = 1 ; i < listRatio.Length;  i++ ){
			sumRatio += listRatio[i].ratio;
		}
		int ran = Random.Range(0, sumRatio);
				for(int i = 1 ; i < listRatio.Length;  i++ ){
			ran = ran - listRatio[i].ratio;
			if(ran < 0){
				return listRatio[i].nameItem;
			}
		}

		return listRatio[0].nameItem;
	}
	
}
