/*
 * Drives a continuous ice stream: InitBullet spends one charge, sets damage and switches on a
 * single persistent bullet object, and while it stays active Update spends amountBullet every 0.1
 * s until ammo can't cover the next charge, then switches it off.
 */
using UnityEngine;

public class HandGunIce : MonoBehaviour
{
    public string nameBullet;
    public GameObject objBullet;
    public int amountBullet;
    private float countTime;

    //-----------------------
    //      FUNCITON METHOD
    //-----------------------

    private void Start()
    {
        // countTime is not reset in InitBullet, so the first drain after firing starts comes
        // whenever the leftover countdown ends.
        countTime = 0.1f;
    }

    private void Update()
    {
        if (!objBullet.activeSelf)
        {
            return;
        }

        countTime -= Time.deltaTime;
        if (countTime <= 0)
        {
            // At one tick per 0.1 s, amountBullet 1 drains about 10 rounds per second.
            countTime = 0.1f;
            int level = PlayerController.Instance.weaponInfoData.level;
            if (PlayerController.Instance.weaponInfoData.listBullet[level] - amountBullet < 0)
            {
                OffIce();
                return;
            }
            PlayerController.Instance.SubBullet(amountBullet);
        }
    }

    public void InitBullet()
    {
        int level = PlayerController.Instance.weaponInfoData.level;
        if (PlayerController.Instance.weaponInfoData.listBullet[level] - amountBullet < 0)
        {
            return;
        }
        PlayerController.Instance.SubBullet(amountBullet);

        // Damage is refreshed on each start, so a weapon level change applies from the next
        // activation.
        objBullet.GetComponent<Bullet>().damage = PlayerController.Instance.weaponInfoData.listDamage[level];
        objBullet.SetActive(true);


    }

    public void OffIce()
    {
        objBullet.SetActive(false);
    }
}
