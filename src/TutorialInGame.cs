using UnityEngine;

/// <summary>
/// First game's tutorial panel; GameManager_Controll shows it until its done button saves the key.
/// </summary>
public class TutorialInGame : MonoBehaviour
{
    /// <summary>
    /// Saving the key also lets Escape pause the game (UIManager.Update).
    /// </summary>
    public void ButtonDone()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
        this.gameObject.SetActive(false);
        TSingleton<DataGame>.Instance.SaveKeyData(Config.TutorialInGame, "exist");
    }
}
