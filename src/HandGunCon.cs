/*
 * Fires one pooled bullet per call from the current weapon level's ammo and damage, turns it to
 * the player's facing and kicks out a GunCon casing.
 */
using UnityEngine;

public class HandGunCon : MonoBehaviour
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
        // Ammo and damage both come from listBullet and listDamage at the current level; too
        // little ammo ends the call before any sound or shot.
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
            // Facing left: a 180° yaw flips the bullet's direction.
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
        GameObject caseBullet = PoolManager.Instance.GetFreeObject(NameObject.CaseBulletGunCon, posInitCaseBullet.position, true);

        Rigidbody2D rigi = caseBullet.GetComponent<Rigidbody2D>();

        float speedX = Random.Range(1f, 3f);
        float speedY = Random.Range(2f, 4f);

        if (PlayerController.Instance.playerIsRight)
        {
            // Negated when facing right, so the casing always leaves behind the player, rising at
            // 2 to 4 units per second.
            speedX *= -1;
        }
        rigi.velocity = new Vector2(speedX, speedY);
    }
}
