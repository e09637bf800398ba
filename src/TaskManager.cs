using UnityEngine;

/// <summary>
/// Carries the mission chosen on the map into the game scene and starts its task there; kept
/// across scene loads together with its task objects, which stay inactive until started.
/// </summary>
public class TaskManager : MonoBehaviour
{
    public static TaskManager instance;

    public MissionType missionType;
    public DataInitEnemy[] listDataInitEnemy;
    public int bonus;

    public TaskKillZombie taskKillZombie;
    public TaskTime taskTime;
    public TaskProtect taskProtect;
    public TaskBoss taskBoss;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void SetMissionTypeCurrent(MissionType missionTypeIn)
    {
        missionType = missionTypeIn;
        // The chosen mission's own task settings sit on its map button.
        MapManager map = ShopUpgradeManager.instance.mapManager;
        GameObject button = map.listLevelData[map.missionSelected].gameObject;
        switch (missionType)
        {
            case MissionType.KillZombie: taskKillZombie.killEnemy = button.GetComponent<DataTaskKillEnemy>().killEnemy; break;
            case MissionType.Time: taskTime.taskTime = button.GetComponent<DataTaskTime>().taskTime; break;
            case MissionType.Protect: taskProtect.protect = button.GetComponent<DataTaskProtect>().protect; break;
            case MissionType.Boss: taskBoss.boss = button.GetComponent<DataBoss>().boss; break;
        }
    }

    /// <summary>
    /// Called when the briefing closes: stops whatever an earlier game left running, then starts
    /// the task of the current mission type.
    /// </summary>
    public void StartGame()
    {
        StopTask();
        switch (missionType)
        {
            case MissionType.KillZombie:
                // Its OnEnable starts it.
                taskKillZombie.gameObject.SetActive(true);
                break;
            case MissionType.Time:
                taskTime.gameObject.SetActive(true);
                taskTime.StartGame();
                break;
            case MissionType.Protect:
                taskProtect.gameObject.SetActive(true);
                taskProtect.StartGame();
                break;
            case MissionType.Boss:
                GameManager_Controll.Instance.hasBoss = true;
                GameManager_Controll.Instance.ShowObjectTaskBoss();
                taskBoss.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Stops the running task and, when the finished mission is the highest unlocked one, unlocks
    /// the next mission.
    /// </summary>
    public void FinishTaskSaveData()
    {
        StopTask();
        int levelUnlock = TSingleton<DataGame>.Instance.GetKeyDataWithDefault(Config.LevelGame, 0);
        if (TSingleton<DataGame>.Instance.levelGame.missionLevel == levelUnlock)
        {
            TSingleton<DataGame>.Instance.SaveKeyData(Config.LevelGame, levelUnlock + 1);
        }
    }

    void StopTask()
    {
        // The kill check is an InvokeRepeating, which outlives deactivation.
        taskKillZombie.CancelInvoke();
        taskKillZombie.gameObject.SetActive(false);
        taskTime.gameObject.SetActive(false);
        taskProtect.gameObject.SetActive(false);
        taskBoss.gameObject.SetActive(false);
    }
}
