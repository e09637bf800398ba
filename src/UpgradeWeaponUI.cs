/*
 * Builds the menu's weapon upgrade list. 0.1 s after Start it reloads weapon data, clones the
 * template once per WeaponInfo, selects the first entry, refreshes the player panel of
 * ShopUpgradeManager.instance, then hides the equip buttons. The other methods switch entries
 * between upgrade and equip mode and read listObjWeapon[0], so they need the list to be built
 * first.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpgradeWeaponUI : TSingleton<UpgradeWeaponUI>
{
	[SerializeField] public Transform content;

    [SerializeField] public GameObject objStructWeapon;

	public List<GameObject> listObjWeapon;

    void Start ()
    {
        // Drops any pending call before scheduling a new one, so that only one build is queued.
        CancelInvoke("FirtInit");
        Invoke("FirtInit", 0.1f);
    }

    void FirtInit()
    {
        GetDataWeaponPutToUI();
        HideButtonEquip();
    }

    void GetDataWeaponPutToUI()
	{
        DataWeapon.Instance.ReloadDataWeapon();

        foreach (WeaponInfo weapon in DataWeapon.Instance.listWeaponInfo)
		{
			GameObject obj = Instantiate(objStructWeapon, content);
			ObjectWeaponUI scriptUpdateUI = obj.GetComponent<ObjectWeaponUI>();
			scriptUpdateUI.weaponInfo = weapon;
			obj.SetActive(true);
			listObjWeapon.Add(obj);
		}

        listObjWeapon[0].GetComponent<ObjectWeaponUI>().ButtonClickWeapon();
        ShopUpgradeManager.instance.playerInfoUI.gameObject.SetActive(true);
        ShopUpgradeManager.instance.playerInfoUI.UpdateDataToUI();
    }

    public void UnChose()
    {
        foreach (var item in listObjWeapon)
        {
            item.GetComponent<ObjectWeaponUI>().UnChose();
        }
    }

    /// <summary>
    /// Equip mode: the first weapon's entry is hidden and its equip button stays off, while every
    /// other entry shows its button.
    /// </summary>
    public void ShowButtonEquip()
    {
        listObjWeapon[0].SetActive(false);
        foreach (var item in listObjWeapon)
        {
            item.GetComponent<ObjectWeaponUI>().SetActiveButtonEquip(true);
        }

        listObjWeapon[0].GetComponent<ObjectWeaponUI>().SetActiveButtonEquip(false);
    }

    public void HideButtonEquip()
    {
        listObjWeapon[0].SetActive(true);
        foreach (var item in listObjWeapon)
        {
            item.GetComponent<ObjectWeaponUI>().SetActiveButtonEquip(false);
        }
    }

    /// <summary>
    /// Locked weapons lose both their equip and unlock buttons; unlocked ones show equip.
    /// </summary>
    public void RefeshListWeapon()
    {
        foreach (var item in listObjWeapon)
        {
            ObjectWeaponUI itemScript = item.GetComponent<ObjectWeaponUI>();
            if (itemScript.weaponInfo.isLock == true)
            {
                itemScript.buttonEquip.SetActive(false);
                itemScript.buttonUnlock.SetActive(false);
            }
            else
            {
                itemScript.buttonEquip.SetActive(true);
            }
        }
    }

    public void ShowAllButtonUpgrade()
    {
        foreach (var item in listObjWeapon)
        {
            ObjectWeaponUI itemScript = item.GetComponent<ObjectWeaponUI>();
            // Level 5 or higher hides the upgrade button; for example, level 4 still shows it.
            if (itemScript.weaponInfo.level >= 5)
            {
                itemScript.buttonUnlock.SetActive(false);
            }
            else
            {
                itemScript.buttonUnlock.SetActive(true);
            }
        }
    }

}
