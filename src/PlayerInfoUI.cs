/*
 * Shows damage, bullets and level for one weapon at its current level and switches the visible
 * hand model to that weapon. The overload taking a WeaponInfo replaces the stored weapon first,
 * while the parameterless one redraws whatever is already stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfoUI : MonoBehaviour
{
    
    public WeaponInfo weaponInfo;
    public Text txtDamage;
    public Text txtBullet;
    public Text txtLevel;

    public GameObject[] listHandGun;
    private void OnEnable()
    {
    }
    public void UpdateDataToUI()
    {
        txtDamage.text = weaponInfo.listDamage[weaponInfo.level].ToString();
        txtBullet.text = weaponInfo.listBullet[weaponInfo.level].ToString();
        txtLevel.text = weaponInfo.level.ToString();
        UpdateHandWeapon();
    }
    public void UpdateDataToUI(WeaponInfo weaponInfoIn)
    {
        weaponInfo = weaponInfoIn;
        txtDamage.text = weaponInfo.listDamage[weaponInfo.level].ToString();
        txtBullet.text = weaponInfo.listBullet[weaponInfo.level].ToString();
        txtLevel.text = weaponInfo.level.ToString();
        UpdateHandWeapon();
    }
    public void UpdateHandWeapon()
    {
        foreach (GameObject current in listHandGun)
        {
            current.SetActive(false);
        }
        // All hand objects are hidden and then the one at the weapon type's integer value is
        // shown, so listHandGun must follow the enum's order.
        listHandGun[(int)weaponInfo.weaponType].SetActive(true);
    }
}
