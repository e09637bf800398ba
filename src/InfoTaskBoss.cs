/*
 * At start, shows the boss sprite indexed by the game manager's currentBoss value.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoTaskBoss : MonoBehaviour {

	// Use this for initialization
	public Image imgBoss;
	public Sprite[] listSpriteBoss;
	void Start () 
	{
		imgBoss.sprite = listSpriteBoss[GameManager_Controll.Instance.currentBoss];
	}
}
