/*
 * On each enable, shows one sprite from hurt picked at random.
 */
using UnityEngine;

public class Hurt : MonoBehaviour {

	public SpriteRenderer spriteRender;
	public Sprite[] hurt;

	// Use this for initialization
	void OnEnable() {
		int index = Random.Range(0, hurt.Length);
		spriteRender.sprite =  hurt[index];
	}
	
	
}
