/*
 * Fires one pooled AK bullet per call: it checks ammo at the player's current weapon level, spends
 * amountBullet, gives the bullet that level's damage, turns it to match the player's facing and
 * ejects a casing.
 */
using UnityEngine;

public class HandAk : MonoBehaviour
{
    public string nameBullet;
    public Transform posInitBullet, posInitCaseBullet;
    public int amountBullet;

    //-----------------------
    //      FUNCITON METHOD
    //-----------------------

    public void InitBullet()
    {
        int level = PlayerController.Instance.weaponInfoData.level;
        // With 2 rounds left and amountBullet 3, 2 - 3 < 0, so nothing fires and no sound plays.
        if (PlayerController.Instance.weaponInfoData.listBullet[level] - amountBullet < 0)
        {
            return;
        }

        PlayerController.Instance.PlaySoundWeapon();
        PlayerController.Instance.SubBullet(amountBullet);
        GameObject bullet = PoolManager.Instance.GetFreeObject(nameBullet, posInitBullet.position, true);
        bullet.GetComponent<Bullet>().damage = PlayerController.Instance.weaponInfoData.listDamage[level];

        if (!PlayerController.Instance.playerIsRight)
        {
            // A 180° turn about y points the bullet left.
            bullet.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            bullet.transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        InitCaseBullet();
    }

    private void InitCaseBullet()
    {
        GameObject caseBullet = PoolManager.Instance.GetFreeObject(NameObject.CaseBulletAk, posInitCaseBullet.position, true);

        Rigidbody2D rigi = caseBullet.GetComponent<Rigidbody2D>();

        float speedX = Random.Range(1f, 3f);
        float speedY = Random.Range(2f, 4f);

        if (PlayerController.Instance.playerIsRight)
        {
            // The casing flies opposite the facing: 1 to 3 units per second backward and 2 to 4
            // upward.
            speedX *= -1;
        }
        rigi.velocity = new Vector2(speedX, speedY);
    }
}
