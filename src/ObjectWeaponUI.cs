/*
 * Drives one weapon card in the upgrade shop. On enable it fills damage, bullets, level, price and
 * stars from weaponInfo at the current level: a lock, a gem price and UNLOCK at level 0, a coin
 * price and UPGRADE below the cap, or MAX at the cap. Buying spends gems to reach level 1 and
 * coins for every later level, writes the card's weaponInfo back into the DataWeapon list by
 * matching weapon type, saves to JSON and redraws. When funds fall short, a panel shows the
 * shortfall and tells ShopUpgradeManager which currency is short. Equipping moves the weapon into
 * the box slot currently selected in myBoxManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectWeaponUI : MonoBehaviour
{
    public Image imgBgWeapon;
    public Image imgWeapon;
    public GameObject imgLock;
    public Text txtDamage;
    public Text txtLevel;
    public Text txtBullet;
    public Image imgIconPrice;
    public Text txtPrice;
    public Sprite sprCoin;
    public Sprite sprGem;
    public Color colorChose;
    public Color colorUnChose;
    public Sprite[] listSpriteWeapon;
    public WeaponInfo weaponInfo;
    public GameObject enoughPanel;
    public Text txtYouNeed;
    public Text txtNameWeaponPanel;
    public Image imgWeaponPanel;
    public ParticleSystem effectLevelUp;
    public GameObject buttonUnlock;
    public GameObject buttonEquip;
    public Sprite spriteNone;
    public Text txtStatus;
    public Sprite sprStarOn;
    public Image[] listImgStar;
    /// <summary>
    /// The highest weapon level.
    /// </summary>
    private int levelMax = 5;

    private void OnEnable()
    {
        DetecDataPutToUI();
    }
    /// <summary>
    /// Untints ShopUpgradeManager's upgradeWeaponUI card, tints this one, then shows this weapon's
    /// stats in the player info panel.
    /// </summary>
    public void ButtonClickWeapon()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ChangeWeapon);
        ShopUpgradeManager.instance.upgradeWeaponUI.UnChose();
        imgBgWeapon.color = colorChose;
        ShopUpgradeManager.instance.playerInfoUI.UpdateDataToUI(weaponInfo);
    }
    public void UpgradeItemWeapon()
    {
        Singleton<SoundManager>.Instance.PlaySoundButtonClick();
        // At the cap nothing is charged, though the click sound has already played.
        if (this.weaponInfo.level >= levelMax)
        {
            return;
        }
        // Level 0 means locked, and the first purchase costs gems at listPriceUpgrade[0].
        if (this.weaponInfo.level < 1)
        {
            if (TSingleton<DataGame>.Instance.gem >= weaponInfo.listPriceUpgrade[weaponInfo.level])
            {

                // The price index is the old level, so going from level 2 to 3 costs
                // listPriceUpgrade[2]. The balance is deducted and saved before the level rises.
                TSingleton<DataGame>.Instance.gem -= weaponInfo.listPriceUpgrade[weaponInfo.level];
                TSingleton<DataGame>.Instance.SaveGem();
                ShopUpgradeManager.instance.UpdateGem();
                this.weaponInfo.level++;
                // Writes this card's weaponInfo into the DataWeapon list so that SaveDataToJson
                // below persists the new level.
                SaveDataToDataWeapon();
                DetecDataPutToUI();
                ShopUpgradeManager.instance.playerInfoUI.UpdateDataToUI();
                TSingleton<DataWeapon>.Instance.SaveDataToJson();
                effectLevelUp.Play();
                Singleton<SoundManager>.Instance.PlayClip(SoundType.Unlock);

            }
            else
            {
                ActiveEnoughGemPanel();
            }
        }
        else
        {
            if (TSingleton<DataGame>.Instance.coin >= weaponInfo.listPriceUpgrade[weaponInfo.level])
            {

                TSingleton<DataGame>.Instance.coin -= weaponInfo.listPriceUpgrade[weaponInfo.level];
                TSingleton<DataGame>.Instance.SaveCoin();
                ShopUpgradeManager.instance.UpdateCoin();
                this.weaponInfo.level++;
                SaveDataToDataWeapon();
                DetecDataPutToUI();
                ShopUpgradeManager.instance.playerInfoUI.UpdateDataToUI();
                TSingleton<DataWeapon>.Instance.SaveDataToJson();
                this.effectLevelUp.Play();
                RefeshStar(weaponInfo.level);
                Singleton<SoundManager>.Instance.PlayClip(SoundType.WeaponUpgrade);
            }
            else
            {
                ActiveEnoughCoinPanel();
            }
        }
    }
    private void DetecDataPutToUI()
    {
        int lv = this.weaponInfo.level;
        // Every list is read at the current level, so the price shown is the cost of moving from
        // this level to the next.
        txtDamage.text = weaponInfo.listDamage[lv].ToString();
        txtLevel.text = this.weaponInfo.level.ToString();
        txtBullet.text = this.weaponInfo.listBullet[lv].ToString();
        txtPrice.text = (this.weaponInfo.listPriceUpgrade[lv]).ToString();
        imgWeapon.sprite = listSpriteWeapon[(int)this.weaponInfo.weaponType];
        imgIconPrice.enabled = true;
        imgWeapon.SetNativeSize();
        // Card sprites are drawn at twice their native size.
        imgWeapon.transform.localScale = Vector3.one * 2;
        // isLock is recomputed from the level each time the card is drawn, not stored at purchase.
        if (weaponInfo.level < 1)
        {
            imgIconPrice.sprite = sprGem;
            imgLock.SetActive(true);
            this.weaponInfo.isLock = true;
            txtStatus.text = "UNLOCK";
        }
        else if (weaponInfo.level >= levelMax)
        {
            // At the cap the price icon and the unlock/upgrade button are hidden and the price
            // reads MAX. imgLock and txtStatus keep whatever they last showed.
            imgIconPrice.enabled = false;
            txtPrice.text = "MAX";
            buttonUnlock.SetActive(false);
            this.weaponInfo.isLock = false;
        }
        else
        {
            imgIconPrice.sprite = sprCoin;
            imgLock.SetActive(false);
            this.weaponInfo.isLock = false;
            txtStatus.text = "UPGRADE";
        }
        RefeshStar(weaponInfo.level);
    }
    private void SaveDataToDataWeapon()
    {
        // Overwrites the first DataWeapon entry with the same weapon type; if no type matches,
        // nothing is stored.
        for (int i = 0; i < TSingleton<DataWeapon>.Instance.listWeaponInfo.Length; i++)
        {
            if (this.weaponInfo.weaponType == TSingleton<DataWeapon>.Instance.listWeaponInfo[i].weaponType)
            {
                TSingleton<DataWeapon>.Instance.listWeaponInfo[i] = this.weaponInfo;
                return;
            }
        }
    }
    public void UnChose()
    {
        imgBgWeapon.color = colorUnChose;
    }
    public void ActiveEnoughCoinPanel()
    {
        // The shortfall is price minus balance: a 500-coin upgrade with 320 coins gives "You need
        // 180 coins".
        int youNeed = weaponInfo.listPriceUpgrade[weaponInfo.level] - TSingleton<DataGame>.Instance.coin;
        txtYouNeed.text = "You need " + youNeed + " coins to complete your purchase";
        imgWeaponPanel.sprite = imgWeapon.sprite;
        imgWeaponPanel.SetNativeSize();
        imgWeaponPanel.transform.localScale = Vector3.one * 2;
        // isMoreCoin tells ShopUpgradeManager which currency the panel asks for: true for coins,
        // false for gems.
        ShopUpgradeManager.instance.isMoreCoin = true;
        enoughPanel.SetActive(true);
    }
    public void ActiveEnoughGemPanel()
    {
        int youNeed = weaponInfo.listPriceUpgrade[weaponInfo.level] - TSingleton<DataGame>.Instance.gem;
        txtYouNeed.text = "You need " + youNeed + " gems to complete your purchase";
        imgWeaponPanel.sprite = imgWeapon.sprite;
        imgWeaponPanel.SetNativeSize();
        imgWeaponPanel.transform.localScale = Vector3.one * 2;
        ShopUpgradeManager.instance.isMoreCoin = false;
        enoughPanel.SetActive(true);
    }
    public void ButtonCloseEnoughPanel()
    {
        Singleton<SoundManager>.Instance.PlaySoundButtonClick();
        enoughPanel.SetActive(false);
    }
    public void ButtonEquipWeaponToBox()
    {
        // Reloads weaponInfo from the DataWeapon list first, so the equip flags below start from
        // the stored copy.
        RefreshData();
        int currentBoxWeapon = ShopUpgradeManager.instance.myBoxManager.boxWeaponCurrent;

        // Every box slot already holding this weapon type is emptied to -1 with spriteNone, so the
        // weapon is not left in an old slot.
        for (int i = 0; i < ShopUpgradeManager.instance.myBoxManager.listDataWeapon.Length; i++)
        {
            if (ShopUpgradeManager.instance.myBoxManager.listDataWeapon[i] == (int)weaponInfo.weaponType)
            {
                ShopUpgradeManager.instance.myBoxManager.listDataWeapon[i] = -1;
                ShopUpgradeManager.instance.myBoxManager.listBoxWeapon[i].sprite = spriteNone;
            }
        }
        // The target slot may have been emptied by the loop above, and in that case this weapon's
        // stored entry is reset.
        if (ShopUpgradeManager.instance.myBoxManager.listDataWeapon[currentBoxWeapon] == -1)
        {
            Debug.Log("ô đang chọn rỗng");
            for (int i = 1; i < TSingleton<DataWeapon>.Instance.listWeaponInfo.Length; i++)
            {
                if (TSingleton<DataWeapon>.Instance.listWeaponInfo[i].weaponType == this.weaponInfo.weaponType)
                {

                    TSingleton<DataWeapon>.Instance.listWeaponInfo[i].isChose = false;
                    TSingleton<DataWeapon>.Instance.listWeaponInfo[i].indexBoxChose = -1;
                }
            }
        }
        else
        {
            Debug.Log("ô đang chọn không rỗng");
            // The slot stores a weapon type number that is used directly as an index into
            // listWeaponInfo, so the list's order must match the enum.
            TSingleton<DataWeapon>.Instance.listWeaponInfo[ShopUpgradeManager.instance.myBoxManager.listDataWeapon[currentBoxWeapon]].isChose = false;
            TSingleton<DataWeapon>.Instance.listWeaponInfo[ShopUpgradeManager.instance.myBoxManager.listDataWeapon[currentBoxWeapon]].indexBoxChose = -1;
        }
        // Marks the card's own weaponInfo as equipped in the current box slot, then writes it back
        // to DataWeapon before saving.
        weaponInfo.isChose = true;
        weaponInfo.indexBoxChose = ShopUpgradeManager.instance.myBoxManager.boxWeaponCurrent;
        ShopUpgradeManager.instance.myBoxManager.EquipWeapon(imgWeapon.sprite, (int)weaponInfo.weaponType);
        SaveDataToDataWeapon();
        TSingleton<DataWeapon>.Instance.SaveDataToJson();
        ShopUpgradeManager.instance.ButtonSelectMap();

        // Saving TutorialEquipWeapon as 1 records that an equip has happened.
        TSingleton<DataGame>.Instance.SaveKeyData(Config.TutorialEquipWeapon, 1);
    }
    public void SetActiveButtonEquip(bool status)
    {
        this.buttonEquip.SetActive(status);
    }
    public void RefreshData()
    {
        for (int i = 0; i < TSingleton<DataWeapon>.Instance.listWeaponInfo.Length; i++)
        {
            if (this.weaponInfo.weaponType == TSingleton<DataWeapon>.Instance.listWeaponInfo[i].weaponType)
            {
                this.weaponInfo = TSingleton<DataWeapon>.Instance.listWeaponInfo[i];
                return;
            }
        }
    }
    private void RefeshStar(int levelIn)
    {
        // Stars at indexes below levelIn get the lit sprite and the rest are left unchanged, so
        // level 3 lights stars 0 to 2. listImgStar needs at least levelMax entries.
        for (int i = 0; i < levelIn; i++)
        {
            listImgStar[i].sprite = sprStarOn;
        }
    }
}
