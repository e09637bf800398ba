/*
 * Shows one boost item in the shop and handles buying it. OnEnable copies the owned amount for
 * this boostType from the shared DataWeapon boost list, then writes every field to its UI text. A
 * purchase with enough coin deducts the price, saves coin, increments the matching list entry,
 * redraws, and saves the boost list. Otherwise it fills the not-enough panel with the shortfall.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class BoostItem : MonoBehaviour
{
    public BoostType boostType;
    public string boostName;
    public Text txtName;
    public Image imgBoostItem;

    public int ratio;
    public Text txtRatio;

    public int price;
    public Text txtPrice;

    public int amount;
    public Text txtAmount;

    public string description;
    public Text txtDescription;

    public Sprite[] listSpriteBoost;
    public GameObject panelEnough;

    public Text txtNameBoostPanel;
    public Text txtDescriptionPanel;
    public Image imgBoostItemPanel;
    private void OnEnable()
    {
        ReloadData();
        DetectDataPutToUI();
    }
    public void DetectDataPutToUI()
    {
        txtName.text = boostName;
        // listSpriteBoost is indexed by the boostType enum value, so its order must follow that
        // enum.
        imgBoostItem.sprite = listSpriteBoost[(int)boostType];
        imgBoostItem.SetNativeSize();
        txtRatio.text = ratio + "%";
        txtPrice.text = price.ToString();
        txtDescription.text = description;
        txtAmount.text = amount.ToString();

    }
    public void UpgradeBoostItem()
    {
        if (TSingleton<DataGame>.Instance.coin >= price)
        {

            TSingleton<DataGame>.Instance.coin -= price;
            ShopUpgradeManager.instance.UpdateCoin();
            TSingleton<DataGame>.Instance.SaveCoin();
            // GetBoost must run before ReloadData, because ReloadData copies amount back from the
            // list entry that GetBoost just incremented.
            GetBoost();
            ReloadData();
            DetectDataPutToUI();
            TSingleton<DataWeapon>.Instance.SaveDataToJson();
            Singleton<SoundManager>.Instance.PlayClip(SoundType.BuySuccess);
            if (txtAmount.GetComponent<Animator>() != null)
            {
                txtAmount.GetComponent<Animator>().SetTrigger("Play");

            }
        }
        else
        {
            Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
            // Example shortfall: with price 300 and coin 120, the panel reads "You need 180 coin
            // to buy".
            int numberOver = price - TSingleton<DataGame>.Instance.coin;
            txtNameBoostPanel.text = boostName;
            txtDescriptionPanel.text = "You need " + numberOver + " coin to buy";
            imgBoostItemPanel.sprite = imgBoostItem.sprite;
            imgBoostItemPanel.SetNativeSize();
            ShopUpgradeManager.instance.isMoreCoin = true;

            panelEnough.SetActive(true);
        }
    }
    void ReloadData()
    {
        // Only the first entry with a matching boostType is read; if none matches, amount keeps
        // its previous value.
        foreach (DataBoostPlayer data in TSingleton<DataWeapon>.Instance.listDataBoostItem)
        {

            if (data.boostType == boostType)
            {
                amount = data.amount;
                break;
            }
        }
    }

    void GetBoost()
    {
        foreach (DataBoostPlayer data in TSingleton<DataWeapon>.Instance.listDataBoostItem)
        {

            // Only the first matching entry is incremented, so a duplicate entry for the same type
            // would never grow.
            if (data.boostType == boostType)
            {
                data.amount++;
                break;

            }
        }
    }

    public void ClickElementBoostItem()
    {
        Singleton<SoundManager>.Instance.PlaySoundButtonClick();
    }
}
