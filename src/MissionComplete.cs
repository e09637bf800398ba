/*
 * On each enable, reveals stars by remaining HP ratio one at a time, starting after one second
 * with half a second between them. Two seconds after enabling, it adds the task bonus to coins,
 * saves them and shows the bonus text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionComplete : MonoBehaviour {

	// Use this for initialization
	public Text textBonus;
	public GameObject aniBonus;
	public GameObject[] listStar;
	void OnEnable () {
		ConfigStar();
		Invoke("ShowBonus",2.0f);
	}

	void ShowBonus(){
		TSingleton<DataGame>.Instance.coin += TaskManager.instance.bonus;
		TSingleton<DataGame>.Instance.SaveCoin();
		textBonus.text = "+" + TaskManager.instance.bonus.ToString();
		aniBonus.SetActive(true);
	}


	void ConfigStar () {
		float ratio = PlayerController.Instance.GetRatioHp();
		int amountStar = 0;
		// The top threshold here is 0.8, while LevelGame saves ratings with 0.75, so a ratio of
		// 0.78 shows 2 stars but saves 3.
		if(ratio > 0.8f){
			amountStar = 3;
		}else if(ratio > 0.5f){
			amountStar = 2;
		}else{
			amountStar = 1;
		}
		StartCoroutine(ActiveStar(amountStar, 1));
	}

	IEnumerator ActiveStar(int amountStarIn, float timeWait){
		yield return new WaitForSeconds(timeWait);
		for(int index = 0; index < amountStarIn; index++){
			listStar[index].SetActive(true);
			yield return new WaitForSeconds(0.5f);
		}
	}
	
}
