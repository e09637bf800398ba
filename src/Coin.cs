/*
 * Runs a dropped coin. Each time it is enabled it is made dynamic and launched upward at a random
 * speed between 1 and 4. Touching the player freezes it and shows a pooled text with its coin
 * value.
 */
using UnityEngine;

public class Coin : Item {

	public int coin;
	Rigidbody2D rigi;
	int countSound = 0;
	void OnEnable()
	{
		// The counter is reset on every enable, so each activation plays at most four drop sounds
		// on land hits.
		countSound = 4;
		rigi = GetComponent<Rigidbody2D> ();
		rigi.velocity = new Vector2 (0, UnityEngine.Random.Range (1f, 4f));
		rigi.isKinematic = false;
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.layer == LayerDefind.PLAYER)
		{
			rigi.isKinematic = true;
			ShowTextCoin();
		}
		if(other.gameObject.layer == LayerDefind.LAND && countSound > 0)
		{
			countSound--;
			Singleton<SoundManager>.Instance.PlayClip(SoundType.CoinDrop);
		}
	}

	void ShowTextCoin()
	{
		GameObject obj = PoolManager.Instance.GetFreeObject(NameObject.TextCoin);
		obj.transform.position = this.transform.position;
		obj.GetComponent<TextCoin>().txtCoin.text = coin.ToString();
		obj.SetActive(true);
	}
}
