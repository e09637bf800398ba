/*
 * Shows one in-game weapon slot: its sprite is picked by weapon type and its bullet count by
 * current level, and both are refreshed each time the object is enabled. Tapping the slot calls
 * the matching PlayerController selection and marks the slot chosen with its background sprite. It
 * then copies the slot's sprite and bullet count into the shared UIChoseWeapon panel. Chose and
 * UnChose only swap the background sprite and the isCurrent flag, and nothing here deselects the
 * other slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChoseWeaponInGame : MonoBehaviour
{
    public WeaponInfo weaponInfo;
    public Image imgWeapon;
    public Text txtBullet;
    public Image imgBgWeapon;
    public Sprite sprChose;
    public Sprite sprUnChose;
    public Sprite[] listSpriteWeapon;
    public bool isCurrent;
    public UIChoseWeapon uiChoseWeapon;
    private void OnEnable()
    {
        LoadDataWeaponPutToUI();
    }
    public void LoadDataWeaponPutToUI()
    {
        // Both lists are indexed directly, listBullet by level and listSpriteWeapon by the enum's
        // integer value, so each needs an entry for every level and weapon type that can occur.
        int lv = weaponInfo.level;
        txtBullet.text = weaponInfo.listBullet[lv].ToString();
        imgWeapon.sprite = listSpriteWeapon[(int)weaponInfo.weaponType];
        // SetNativeSize sizes the image to the sprite, and the scale is then reset to one so the
        // slot shows the sprite at its own pixel size.
        imgWeapon.SetNativeSize();
        imgWeapon.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// Works like the parameterless overload but first replaces the stored weaponInfo, so later
    /// ChoseWeapon calls act on the new weapon.
    /// </summary>
    public void LoadDataWeaponPutToUI(WeaponInfo weaponInfoIn)
    {
        this.weaponInfo = weaponInfoIn;
        int lv = weaponInfo.level;
        txtBullet.text = weaponInfo.listBullet[lv].ToString();
        imgWeapon.sprite = listSpriteWeapon[(int)weaponInfo.weaponType];
        imgWeapon.SetNativeSize();
        imgWeapon.transform.localScale = Vector3.one;
    }

    public void ChoseWeapon()
    {
        // A weapon type outside these six cases selects nothing on the player, yet the slot is
        // still marked chosen below.
        switch (weaponInfo.weaponType)
        {
            case WeaponPlayer.Hammer:
                PlayerController.Instance.SelectHammer();
                break;
            case WeaponPlayer.GunCon:
                PlayerController.Instance.SelectGunCon();
                break;
            case WeaponPlayer.Shotgun:
                PlayerController.Instance.SelectShotGun();
                break;
            case WeaponPlayer.Aka:
                PlayerController.Instance.SelectAk();
                break;
            case WeaponPlayer.GunIce:
                PlayerController.Instance.SelectGunIce();
                break;
            case WeaponPlayer.GunLazer:
                PlayerController.Instance.SelectGunLazer();
                break;
            default:
                break;
        }
        Chose();
        // The bullet text goes through GameManager_Controll's panel, and UpdateTextAmountBullet is
        // then passed the player's weaponPlayer as read after the selection above.
        GameManager_Controll.Instance.uiChoseWeapon.txtAmountBullet.text = weaponInfo.listBullet[weaponInfo.level].ToString();
        uiChoseWeapon.imgWeapon.sprite = this.imgWeapon.sprite;
        uiChoseWeapon.imgWeapon.SetNativeSize();
        uiChoseWeapon.UpdateTextAmountBullet(PlayerController.Instance.weaponPlayer);
    }
    public void UnChose()
    {
        imgBgWeapon.sprite = sprUnChose;
        isCurrent = false;
    }
    public void Chose()
    {
        isCurrent = true;
        imgBgWeapon.sprite = sprChose;
    }
}
