/*
 * At start, writes the level's enemy count followed by "  Zombies" into the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoTaskKill : MonoBehaviour {

	// Use this for initialization
	public Text txtZombieAmount;		

	void Start () {
		txtZombieAmount.text = (TSingleton<LevelGame>.Instance.enemyAmount).ToString () + "  Zombies";
	}
}
