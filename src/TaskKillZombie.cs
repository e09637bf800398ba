/*
 * On enable, totals the enemy amounts in TaskManager's spawn data as the kill target, shows the
 * task panel and checks once per second; when the kill counter equals the target it calls the
 * helicopter and hides the panel.
 */
using UnityEngine;

public class TaskKillZombie : MonoBehaviour
{
    public KillEnemy killEnemy;
    public int amountKill;
    public bool isStopCheck;

	private void OnEnable() {
        StartGame();
    }

	public void StartGame ()
	{

        GetInfoTask();
		isStopCheck = false;
        GameManager_Controll.Instance.uiManager.infoTaskKillZombie.SetActive(true);
        // The repetition continues after success, and isStopCheck makes those later calls return.
        InvokeRepeating("CheckTaskGame",0f,1f);

	}

	public void CheckTaskGame ()
	{
        if(isStopCheck)
            return;
        if(GameManager_Controll.Instance.enemyKill == amountKill)
        {
            isStopCheck = true;
            GameManager_Controll.Instance.CallHelicopter();
            GameManager_Controll.Instance.uiManager.infoTaskKillZombie.SetActive(false);
        }
	}

    public void GetInfoTask()
    {
        amountKill = 0;
        foreach(DataInitEnemy data in TaskManager.instance.listDataInitEnemy)
        {
            amountKill +=  data.amount;
        }
    }
}
