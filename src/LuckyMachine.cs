/*
 * Runs a prize wheel paid with a free card or 2 gems: the result is drawn up front by weight,
 * random items flash for 50 steps of 0.05 s, the winner pulses, then the prize is paid and both
 * buttons are re-enabled. Only one spin button shows at a time: the free one while cards remain,
 * the gem one otherwise. Coin and gem prizes change saved data; the other four only show a
 * message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LuckyMachine : MonoBehaviour
{
    public GameObject[] listItem;
    public GameObject btnFree;
    public GameObject btnGem;
    public Text txtAmountFree;
    public GameObject panelGetReward;
    public Text textDescription;

    /// <summary>
    /// Weights match listItem and GetGift case by index; the defaults sum to 110.
    /// </summary>
    public int[] listRatio = new int[] { 30, 20, 15, 10, 30, 5 };

    private void OnEnable()
    {
        UpdateStateButtonSpin();
        // A spin cut off by closing the panel (every spin turns the gem button off until it pays)
        // spins again and pays out.
        if (!btnGem.GetComponent<Button>().interactable)
        {
            StartCoroutine(Spin());
        }
    }

    public void ButtonSpinFree()
    {
        Singleton<SoundManager>.Instance.PlaySoundButtonClick();
        // Both spin buttons stay disabled until ScaleGift re-enables them, which blocks a second
        // spin mid-animation.
        btnFree.GetComponent<Button>().interactable = false;
        btnGem.GetComponent<Button>().interactable = false;
        // No count check here; the free button is only shown while cardFree > 0, and
        // UpdateStateButtonSpin swaps to the gem button once the last card is used.
        TSingleton<DataGame>.Instance.cardFree--;
        TSingleton<DataGame>.Instance.SaveCardFree();
        UpdateStateButtonSpin();

        StartCoroutine(Spin());
    }

    public void ButtonSpinGem()
    {
        Singleton<SoundManager>.Instance.PlaySoundButtonClick();
        int gem = TSingleton<DataGame>.Instance.gem;
        if (gem >= 2)
        {
            // Only the gem button is disabled, since the free button is hidden whenever the gem
            // one shows.
            btnGem.GetComponent<Button>().interactable = false;
            TSingleton<DataGame>.Instance.gem -= 2;
            TSingleton<DataGame>.Instance.SaveGem();
            ShopUpgradeManager.instance.UpdateGem();

            StartCoroutine(Spin());
        }
        else
        {
            // Too few gems: no spin, and the button stays usable.
            ShopUpgradeManager.instance.notification.ShowNotification("Sorry!", "You not enough gems");
        }
    }

    IEnumerator Spin()
    {
        int lastIndex = 0;
        // 50 steps of 0.05 s give about 2.5 s of flicker.
        int count = 50;
        int rd = 0;

        // The prize is fixed here; the highlights below are only animation.
        int indexResult = GetIndexByRatio();

        // Runing
        while (count > 0)
        {
            count--;
            // Each highlight differs from the previous one, and since lastIndex starts at 0 the
            // first is never item 0; listItem needs at least two items for this loop to end.
            do
            {
                rd = Random.Range(0, listItem.Length);

            } while (rd == lastIndex);

            SetDefaultScale();

            listItem[rd].transform.localScale = Vector3.one * 0.8f;
            lastIndex = rd;
            yield return new WaitForSeconds(0.05f);
        }
        SetDefaultScale();
        listItem[indexResult].transform.localScale = Vector3.one * 0.8f;

        StartCoroutine(ScaleGift(listItem[indexResult].gameObject, indexResult));
    }

    IEnumerator ScaleGift(GameObject obj, int indexResult)
    {
        // After the decrement count runs 19 down to 0, odd steps at 0.6 and even at 0.8, ending
        // enlarged; 20 steps of 0.1 s plus a 1 s hold.
        int count = 20;
        // Get result
        while (count > 0)
        {
            count--;

            if (count % 2 == 0)
            {
                obj.transform.localScale = Vector3.one * 0.8f;
            }
            else
            {
                obj.transform.localScale = Vector3.one * 0.6f;
            }

            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(1f);

        SetDefaultScale();

        GetGift(indexResult);

        // Re-enabling here also clears the condition OnEnable uses to restart a spin.
        btnGem.GetComponent<Button>().interactable = true;
        btnFree.GetComponent<Button>().interactable = true;
    }

    private void SetDefaultScale()
    {
        foreach (var item in listItem)
        {
            item.transform.localScale = Vector3.one * 0.6f;
        }
    }

    /// <summary>
    /// Weighted pick over listRatio. Random.Range(0, 110) yields 0..109; the first slot whose
    /// running subtraction goes below 0 wins.
    /// </summary>
    private int GetIndexByRatio()
    {
        int totalValue = 0;
        foreach (var item in listRatio)
        {
            totalValue += item;
        }
        int rd = Random.Range(0, totalValue);

        for (int i = 0; i < listRatio.Length; i++)
        {
            // A draw of 62 goes 32, 12, then -3 at i = 2, so item 2 wins.
            rd -= listRatio[i];
            // Slot 0 covers the 30 draws 0..29 and the last slot the 5 draws 105..109.
            if (rd < 0)
            {
                return i;
            }
        }
        // Reached only if no weight drives rd below zero; item 0 is then the result.
        return 0;
    }

    private void GetGift(int itemIndex)
    {
        switch (itemIndex)
        {
            case 0:
                GetAmmor25();
                break;
            case 1:
                GetAmmor50();
                break;
            case 2:
                GetHp25();
                break;
            case 3:
                GetHp50();
                break;
            case 4:
                GetCoin();
                break;
            case 5:
                GetGem();
                break;
            default:
                break;
        }
        // The sound plays for every index, including ones no case matches.
        Singleton<SoundManager>.Instance.PlayClip(SoundType.GiftAppear);
    }

    private void GetAmmor25()
    {
        ShopUpgradeManager.instance.notification.ShowNotification("Congratulation!", "You got 1 item redure 25% ammor");
    }

    private void GetAmmor50()
    {
        ShopUpgradeManager.instance.notification.ShowNotification("Congratulation!", "You got 1 item redure 50% ammor");
    }

    private void GetHp25()
    {
        ShopUpgradeManager.instance.notification.ShowNotification("Congratulation!", "You got 1 item repair 25% health");
    }

    private void GetHp50()
    {
        ShopUpgradeManager.instance.notification.ShowNotification("Congratulation!", "You got 1 item repair 50% health");
    }

    private void GetCoin()
    {
        // Adds 200 to the saved coin total and refreshes the shop's coin display.
        TSingleton<DataGame>.Instance.coin += 200;
        TSingleton<DataGame>.Instance.SaveCoin();
        ShopUpgradeManager.instance.UpdateCoin();
        ShopUpgradeManager.instance.notification.ShowNotification("Congratulation!", "You got 200 coins");
    }

    private void GetGem()
    {
        // Adds 20 gems, saves and refreshes the shop's gem display.
        TSingleton<DataGame>.Instance.gem += 20;
        TSingleton<DataGame>.Instance.SaveGem();
        ShopUpgradeManager.instance.UpdateGem();
        ShopUpgradeManager.instance.notification.ShowNotification("Congratulation!", "You got 20 gems");
    }

    private void UpdateStateButtonSpin()
    {
        // With cards left, the free button shows with the count; at zero, only the gem button
        // shows.
        int amountFreeCard = TSingleton<DataGame>.Instance.cardFree;
        if (amountFreeCard > 0)
        {
            txtAmountFree.text = amountFreeCard.ToString();
            btnFree.SetActive(true);
            btnGem.SetActive(false);
        }
        else
        {
            btnFree.SetActive(false);
            btnGem.SetActive(true);
        }
    }
}
