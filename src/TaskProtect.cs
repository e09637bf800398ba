/*
 * Protect task hooks: starting activates GameManager_Controll's people object, and finishing calls
 * the helicopter.
 */
using UnityEngine;

public class TaskProtect : MonoBehaviour
{
    public Protect protect;
    public void StartGame()
    {
        GameManager_Controll.Instance.people.gameObject.SetActive(true);
    }
    public void FinishTask()
    {
        GameManager_Controll.Instance.CallHelicopter();
    }
}
