/*
 * Holds the current level, enemy count and per-mission star records as a singleton, with the
 * Mission data stored as JSON in saved data. At start it loads the saved record if its key exists.
 * NextLevelGame shows the completion panel and saves the task data. It then rates the run by
 * remaining HP and stores the stars for the current level.
 */
using UnityEngine;
using System;

[Serializable]
public class MissionStar{
	public string name;
	public MissionType missionType;
	public int mission;
	public int indexStar;
	public int amountStarCan;
}
[Serializable]
public class Mission{
	public MissionStar[] listMissionStar;
}

public class LevelGame : TSingleton<LevelGame> {

	public static int background = 0;	
	public int enemyAmount = 0;
	public int missionLevel = 0;
	public Mission mission;
	
	public int GetLevelGame(){
		return missionLevel;
	}
	public int GetNumberEnemy(){
		return enemyAmount;
	}
	//logic next level game
	public void NextLevelGame(){	
		Debug.Log("next level save cuccess");
		GameManager_Controll.Instance.uiManager.ShowPanelMissionComplete();
		TaskManager.instance.FinishTaskSaveData();
		SaveMissionStarToJson();
	}


	public void SaveMissionStarToJson(){
		float ratio = PlayerController.Instance.GetRatioHp();
		int amountStar = 0;
		// A HP ratio of 0.8 gives 3 stars, 0.6 gives 2, and 0.5 or less gives 1.
		if(ratio > 0.75f){
			amountStar = 3;
		}else if(ratio > 0.5f){
			amountStar = 2;
		}else{
			amountStar = 1;
		}
		int indexRecord = mission.listMissionStar[missionLevel].indexStar;
		// Writes only when the new rating is at least the recorded one, so the best result is
		// kept.
		if(indexRecord <= amountStar){
			mission.listMissionStar[missionLevel].indexStar = amountStar;
			// luu file json o day
			string missionString = JsonUtility.ToJson(mission);
			TSingleton<DataGame>.Instance.SaveKeyData(Config.MissionStar,missionString);
		}

	}

	//lay dữ liệu thông tin đánh giá về từng màn khi load dât game
	public void GetMissionStarFromJson(){
		// With no saved key, the Mission data already on the object stays in use.
		if(!PlayerPrefs.HasKey(Config.MissionStar)){
			return;
		}
		string missionString = TSingleton<DataGame>.Instance.GetKeyData(Config.MissionStar,string.Empty);
		mission = JsonUtility.FromJson<Mission>(missionString);
	}

	void Start(){
		GetMissionStarFromJson();
	}
	void Update(){
		// While S is held, the rating is saved every frame.
		if(Input.GetKey(KeyCode.S)){
			SaveMissionStarToJson();
		}
	}

	public MissionStar GetInfoLevel(int levelIn){
		return mission.listMissionStar[levelIn];
	}
	

}
