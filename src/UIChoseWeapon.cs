/*
 * Switches weapons in a match. Start clones the template button for each weapon after index 0
 * whose isChose flag is set, then shows the bullet count of the player's current weapon.
 * ButtonNextWeapon steps through those clones, makes the next one select itself, copies its sprite
 * into the main image and refreshes the count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIChoseWeapon : MonoBehaviour {

	[SerializeField] public Transform content;
	[SerializeField] public GameObject objWeaponStruct;
	
    [SerializeField] public Image imgWeapon;

    [SerializeField] public Text txtAmountBullet;


    /// <summary>
    /// Filled by InitListWeaponFromData in ascending weapon index, so its positions do not match
    /// weapon indices.
    /// </summary>
    public List<GameObject> listButtonWeapon;
    public List<ChoseWeaponInGame> listChoseWeapon;


    /// <summary>
    /// Position in listButtonWeapon, not a weapon index.
    /// </summary>
    private int indexWeaponCurrent = 0;

    void Start ()
    {
        InitListWeaponFromData();
        UpdateTextAmountBullet(PlayerController.Instance.weaponPlayer);
    }

    public void UnChoseAllWeapon()
    {
        foreach (var item in listButtonWeapon)
        {
            item.GetComponent<ChoseWeaponInGame>().UnChose();
        }
    }

    /// <summary>
    /// Finds the button whose weapon type equals weaponIn and shows the bullet count for that
    /// weapon's current level on both the button and the main label; for example, level 2 reads
    /// listBullet[2].
    /// </summary>
    public void UpdateTextAmountBullet(WeaponPlayer weaponIn)
    {
        foreach (var item in listButtonWeapon)
        {
            if (item.GetComponent<ChoseWeaponInGame>().weaponInfo.weaponType == weaponIn)
            {
                int index = DataWeapon.Instance.listWeaponInfo[(int)weaponIn].level;
                item.GetComponent<ChoseWeaponInGame>().txtBullet.text = DataWeapon.Instance.listWeaponInfo[(int)weaponIn].listBullet[index].ToString();
                txtAmountBullet.text = DataWeapon.Instance.listWeaponInfo[(int)weaponIn].listBullet[index].ToString();
            }
        }
    }

    void InitListWeaponFromData()
    {

        // Starts at 1, so the weapon at index 0 never gets a button here.
        for (int i = 1; i < DataWeapon.Instance.listWeaponInfo.Length; i++)
        {
            if (DataWeapon.Instance.listWeaponInfo[i].isChose == true)
            {
                GameObject objWeaponClone = Instantiate(objWeaponStruct);
                ChoseWeaponInGame scriptWeapon = objWeaponClone.GetComponent<ChoseWeaponInGame>();
                scriptWeapon.weaponInfo = DataWeapon.Instance.listWeaponInfo[i];

                objWeaponClone.transform.SetParent(content);
                objWeaponClone.transform.localScale = Vector3.one;
                objWeaponClone.transform.localPosition = Vector3.zero;

                objWeaponClone.SetActive(true);
                listButtonWeapon.Add(objWeaponClone);
            }
        }
        // Hides the template after cloning so that it does not appear as an extra button.
        objWeaponStruct.gameObject.SetActive(false);
    }

    public void ButtonNextWeapon()
    {
        ChoseWeaponInGame scriptWeaponInGame;

        // Advances at least once and wraps to 0 after the last entry; with three buttons and index
        // 2, the next index is 0. Entries whose isChose is false are skipped.
        do
        {
            indexWeaponCurrent++;
            if (indexWeaponCurrent >= listButtonWeapon.Count)
                indexWeaponCurrent = 0;

            scriptWeaponInGame = listButtonWeapon[indexWeaponCurrent].GetComponent<ChoseWeaponInGame>();

        } while (scriptWeaponInGame.weaponInfo.isChose == false);

        scriptWeaponInGame.ChoseWeapon();
        imgWeapon.sprite = scriptWeaponInGame.imgWeapon.sprite;
        imgWeapon.SetNativeSize();

        // Reads the player's weaponPlayer after ChoseWeapon has run on the new entry.
        UpdateTextAmountBullet(PlayerController.Instance.weaponPlayer);
    }

    
}
