/*
 * Drives one mission button on the map. ConfigDataForMission must run first. It loads the
 * mission's star record, sets the mission icon, shows the stars earned, wires the button click and
 * totals the enemy amounts. A click then pushes the enemy setup, level, enemy total, mission type
 * and bonus to the task and data singletons. It also moves the map target to this button and shows
 * or hides the not-enough-stars notice.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class DataInitEnemy{
	public string nameEnemy;
	public GameObject enemy;
	public int amount;
}
public class LevelData : MonoBehaviour {

	// Use this for initialization
	Button btChoseMission;
	public int missionLevel;
	public Image imageTaskMission;
	public Sprite sprStar;
	public Sprite sprNoneStar;
	public GameObject startGroup;
	public Image[] listStar;
	public MissionStar missionStar;
	public int bonus;
	/// <summary>
	/// Filled only by ConfigDataForMission; before that call it is zero, and ChoseMission passes
	/// that value on.
	/// </summary>
	private int enemyAmount = 0;
	public Sprite[] listSprTarget;
	public Sprite[] listSprMission;


	//tung chieu nhiem vu
	public DataInitEnemy[] listDataInitEnemy;




	public void ChoseMission(){
		TaskManager.instance.listDataInitEnemy = listDataInitEnemy;
		TSingleton<DataGame>.Instance.levelGame.missionLevel = missionLevel;
		TSingleton<DataGame>.Instance.levelGame.enemyAmount = this.enemyAmount;
		ShopUpgradeManager.instance.mapManager.imageLogoTaskCurrent.sprite = listSprTarget[(int)(missionStar.missionType)];
		ShopUpgradeManager.instance.mapManager.missionSelected = missionLevel;
		TaskManager.instance.SetMissionTypeCurrent(missionStar.missionType);
		ShopUpgradeManager.instance.mapManager.TargetMoveMissionSelect(transform.position);
		ShopUpgradeManager.instance.mapManager.CheckMissionAvailable();
		

		// If the player's total stars are below amountStarCan, the notice shows the required
		// count; the mission is still selected above either way.
		if(ShopUpgradeManager.instance.mapManager.amountAllStar < missionStar.amountStarCan){
			ShopUpgradeManager.instance.mapManager.ShowNotEnoughStar(missionStar.amountStarCan);
		}else{
			ShopUpgradeManager.instance.mapManager.HideNotEnoughStar();
		}

		TaskManager.instance.bonus = bonus;
	}

	
	public void GetDataPushToUI(){
		missionStar = TSingleton<LevelGame>.Instance.GetInfoLevel(missionLevel);
		imageTaskMission.sprite = listSprMission[(int)(missionStar.missionType)];
		imageTaskMission.SetNativeSize();

		// Missions beyond the current mission level hide their star group.
		if(missionLevel > Singleton<MapManager>.Instance.missionLevelCurrent){
			startGroup.SetActive(false);			
		}else{
			startGroup.SetActive(true);
		}
		// Only earned stars are set. With indexStar 2 and three images, the first two get sprStar
		// and the third is left as it was.
		for(int i = 0; i < listStar.Length;  i++){
			if(missionStar.indexStar > i)
				listStar[i].sprite = sprStar;
		}
	}

	public void ConfigDataForMission(){
		GetDataPushToUI();
		btChoseMission = gameObject.GetComponent<Button>();
		btChoseMission.onClick.AddListener(()=>{
			ChoseMission();
		});
		// Sums onto the current total, which starts at zero; amounts of 5 and 3 give 8.
		foreach(DataInitEnemy  data in listDataInitEnemy){
			this.enemyAmount += data.amount;
		}
	}

}
