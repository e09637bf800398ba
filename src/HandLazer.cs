/*
 * Drives a continuous laser: InitBullet spends one charge, sets damage and shows the beam and
 * muzzle effect, and while the beam is active Update spends amountBullet every 0.1 s until ammo
 * runs short, then OffLazer hides both.
 */
using UnityEngine;

public class HandLazer : MonoBehaviour
{
    public string nameBullet;
    public GameObject objBullet, effectFire;
    public int amountBullet;
    private float countTime;

    //-----------------------
    //      FUNCITON METHOD
    //-----------------------

    private void Start()
    {
        countTime = 0.1f;
    }

    private void Update()
    {
        // No drain while the beam is off.
        if (!objBullet.activeSelf)
        {
            return;
        }

        countTime -= Time.deltaTime;
        if (countTime <= 0)
        {
            countTime = 0.1f;
            int level = PlayerController.Instance.weaponInfoData.level;
            // Running short mid-beam switches it off at once rather than draining below zero.
            if (PlayerController.Instance.weaponInfoData.listBullet[level] - amountBullet < 0)
            {
                OffLazer();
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

        // The muzzle effect and beam are turned on together and turned off together in OffLazer.
        effectFire.SetActive(true);
        objBullet.GetComponent<Bullet>().damage = PlayerController.Instance.weaponInfoData.listDamage[level];
        objBullet.SetActive(true);


    }

    public void OffLazer()
    {
        objBullet.SetActive(false);

        effectFire.SetActive(false);
    }
}
