/*
 * Resets its animator to Idle whenever it is enabled and passes resume requests to the game
 * manager.
 */
using UnityEngine;

public class ResumeGame : MonoBehaviour
{
    public Animator animator;

    void OnEnable()
    {
        animator.Play("Idle");
    }

    /// <summary>
    /// Resume Game
    /// </summary>
    public void EventResumeGame()
    {
        GameManager_Controll.Instance.ResumeGame();
    }
}
