/*
 * Quit confirmation dialog: each time it is enabled it plays a slide-in sound and the Open
 * animation. Yes quits the application, and No plays the Close animation without deactivating
 * anything here.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour
{
    public Animator animator;
    private void OnEnable()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.SlideIn);
        animator.Play("Open");
    }
    public void ButtonYes()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
        Application.Quit();
    }
    public void ButtonNo()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.SlideOut);
        this.animator.Play("Close");
    }
}
