/*
 * Waits each frame until GameManager_Controll reports no enemies left, then activates the boss
 * chosen by boss.bossIndex once. FinishTask stops the wait and calls the helicopter after one
 * second, and enabling the object resets both flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TaskBoss : MonoBehaviour
{
    public Boss boss;
    bool isFinishTask = false;
    bool isInitBoss = false;
    private void OnEnable ()
    {
        isInitBoss= false;
        isFinishTask = false;
    }

    private void Start() {

    }

    private void Update() {
        CheckInitBoss();
    }

    public void StartGame()
    {
        
    }

    private void CheckInitBoss()
    {
        if(isInitBoss || isFinishTask)
            return;
        if( GameManager_Controll.Instance.amountEnemy <= 0)
        {
            Debug.Log("init boss");
            isInitBoss = true;
            // bossIndex must lie within listBoss.
            GameManager_Controll.Instance.listBoss[boss.bossIndex].SetActive(true);
        }

    }

    public void FinishTask ()
    {
        isFinishTask = true;
        StartCoroutine(CallHelicopter(1.0f));
    }

    IEnumerator CallHelicopter(float timeWait)
    {
        yield return new WaitForSeconds(timeWait);
        GameManager_Controll.Instance.CallHelicopter();
    }
}
