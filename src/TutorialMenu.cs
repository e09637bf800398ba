/*
 * Steps through the menu tutorial when the TutorialMenu key is absent: map, task, weapon, buy
 * item, lucky and then login. Each Done method hides one panel, shows the next and plays a click.
 * Finishing login hides the whole tutorial and saves the key, so later starts skip it. The gun
 * selection and gun equip panels are opened and closed through their own methods, which hide the
 * tutorial object without saving the key.
 */
using UnityEngine;

public class TutorialMenu : MonoBehaviour
{
    public GameObject panelFill;
    public GameObject tutorialSelectTask;
    public GameObject tutorialBuyItem;
    public GameObject tutorialSelectMap;
    public GameObject tutoriallWeapon;
    public GameObject tutorialLucky;
    public GameObject tutorialEquipGun;
    public GameObject tutorialSelectGun;
    public GameObject tutorialLoginGG;
    private void Start()
    {
        // Only the key's presence matters, not its stored value.
        if (!CheckHasTutorialMenu())
        {
            ShowSelectMap();
        }
    }
    private bool CheckHasTutorialMenu()
    {
        if (TSingleton<DataGame>.Instance.HasKeyData(Config.TutorialMenu))
        {
            return true;
        }
        return false;
    }
    public void ShowSelectMap()
    {
        tutorialSelectMap.SetActive(true);
        
    }
    public void DoneSelectMap()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
        tutorialSelectMap.SetActive(false);
        tutorialSelectTask.SetActive(true);
    }
    public void DoneSelectTask()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
        tutorialSelectTask.SetActive(false);
        tutoriallWeapon.SetActive(true);
    }
    public void DoneSelectWeapon()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
        tutoriallWeapon.SetActive(false);
        tutorialBuyItem.SetActive(true);
    }
    public void DoneSelectItem()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
        tutorialBuyItem.SetActive(false);
        tutorialLucky.SetActive(true);
    }
    public void DoneSelectLucky()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
        tutorialLucky.SetActive(false);
        tutorialLoginGG.SetActive(true);
    }
    public void ShowSelectGun()
    {
        tutorialSelectGun.SetActive(true);
    }
    public void DoneSelectGun()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
        tutorialSelectGun.SetActive(false);
        // Hides the whole tutorial object, not just this panel.
        this.gameObject.SetActive(false);
    }
    public void DoneLoginGG()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
        tutorialLoginGG.SetActive(false);
        this.gameObject.SetActive(false);
        TSingleton<DataGame>.Instance.SaveKeyData(Config.TutorialMenu, "exist");
    }
    public void ShowEquipGun()
    {
        tutorialEquipGun.SetActive(true);
    }
    public void DoneEquipGun()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
        tutorialEquipGun.SetActive(false);
        this.gameObject.SetActive(false);
    }
}
