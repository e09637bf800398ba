using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mission map in the menu: sets up its mission buttons, marks the selected mission and lets Play
/// start only a mission that is unlocked.
/// </summary>
public class MapManager : Singleton<MapManager>
{
    /// <summary>
    /// Mission buttons, ordered by missionLevel.
    /// </summary>
    public LevelData[] listLevelData;
    public Transform missionSelect;
    public Button buttonPlay;
    public GameObject notEnoughStar;
    public Text txtNotEnoughStar;
    public Image imageLogoTaskCurrent;
    /// <summary>
    /// Highest unlocked mission.
    /// </summary>
    public int missionLevelCurrent;
    public int missionSelected;
    public int amountAllStar;

    void Start()
    {
        missionLevelCurrent = TSingleton<DataGame>.Instance.GetKeyDataWithDefault(Config.LevelGame, 0);
        amountAllStar = 0;
        foreach (MissionStar missionStar in TSingleton<LevelGame>.Instance.mission.listMissionStar)
        {
            amountAllStar += missionStar.indexStar;
        }
        foreach (LevelData levelData in listLevelData)
        {
            levelData.ConfigDataForMission();
        }
        // Selected as if tapped, so Play has a mission; after the last mission the last one stays
        // selected.
        listLevelData[Mathf.Clamp(missionLevelCurrent, 0, listLevelData.Length - 1)].ChoseMission();
    }

    public void TargetMoveMissionSelect(Vector3 pos)
    {
        missionSelect.position = pos;
    }

    public void CheckMissionAvailable()
    {
        buttonPlay.interactable = missionSelected <= missionLevelCurrent;
    }

    public void ShowNotEnoughStar(int amountStar)
    {
        txtNotEnoughStar.text = "Need " + amountStar + " stars";
        notEnoughStar.SetActive(true);
    }

    public void HideNotEnoughStar()
    {
        notEnoughStar.SetActive(false);
    }
}
