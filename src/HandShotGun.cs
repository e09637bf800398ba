/*
 * Fires one pooled shotgun bullet per call, spending amountBullet from the current level's ammo,
 * setting that level's damage, facing it with the player and throwing a shotgun casing.
 */
using UnityEngine;

public class HandShotGun : MonoBehaviour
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
        // If the shot costs more than is left, the call ends with no sound, no shot and no casing.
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
            // Facing left: 180° about y reverses the bullet.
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
        GameObject caseBullet = PoolManager.Instance.GetFreeObject(NameObject.CaseBulletShotGun, posInitCaseBullet.position, true);

        Rigidbody2D rigi = caseBullet.GetComponent<Rigidbody2D>();

        float speedX = Random.Range(1f, 3f);
        float speedY = Random.Range(2f, 4f);

        // The casing is thrown backward from the facing, 1 to 3 units per second sideways and 2 to
        // 4 upward.
        if (PlayerController.Instance.playerIsRight)
        {
            speedX *= -1;
        }
        rigi.velocity = new Vector2(speedX, speedY);
    }
}
