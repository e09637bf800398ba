/*
 * A breakable box that only hammer bullets can damage. Each enable resets its hp and intact look,
 * and the HP bar appears from the first hammer hit. At zero hp it hides its sprite, disables the
 * collider and plays its effect. A plain box then spawns a non-coin item from the pool above
 * itself, a gas box spawns an explosion and shakes the camera, and both deactivate after 2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Box : MonoBehaviour
{
    public BoxType boxType;
    public GameObject groundHp;
    public GameObject objHp;
    public float hpMax;
    private float hp;
    public BoxCollider2D boxCollider;
    public ParticleSystem Effect;
    public GameObject sprite;
    void OnEnable()
    {
        // Each enable restores full hp, shows the sprite, re-enables the collider and hides the HP
        // bar until the next hit.
        hp = hpMax;

        groundHp.SetActive(false);
        boxCollider.enabled = true;
        sprite.SetActive(true);


    }
    void ShowHpToUI(float ratio)
    {

        objHp.transform.localScale = new Vector3(ratio, 1, 1);


    }
    /// <summary>
    /// Example: with hpMax 30 and hammer damage 10, the bar scales to 0.67, then 0.33, and the
    /// third hit breaks the box and shows 0.
    /// </summary>
    void CheckHp(float value)
    {
        hp -= value;
        if (hp <= 0)
        {
            hp = 0;
            BoxBreak();
        }
        ShowHpToUI(hp / hpMax);
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.layer == LayerDefind.BULLET)
        {
            // Bullets of any other weapon type pass without effect here.
            if (col.gameObject.GetComponent<Bullet>().weaponType == Weapon.Hammer)
            {
                groundHp.SetActive(true);
                float value = col.gameObject.GetComponent<Bullet>().damage;
                CheckHp(value);
                SoundHitBox();
            }

        }
    }
    void BoxBreak()
    {
        sprite.SetActive(false);
        boxCollider.enabled = false;
        Effect.Play();
        groundHp.SetActive(false);

        // Any other box type breaks visually but stays active.
        if (boxType == BoxType.Box)
        {
            string nameItem = GameManager_Controll.Instance.itemManager.GetNameItemNotCoin();
            // The item spawns one unit above the box's position.
            Vector3 posSpawnItem = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
            PoolManager.Instance.GetFreeObject(nameItem, posSpawnItem,true);
            SoundSmashBox();

            StartCoroutine(HideObject(2));
        }
        else if (boxType == BoxType.Gas)
        {
            Singleton<SoundManager>.Instance.PlayClip(SoundType.Bom);
            GameObject explosion = PoolManager.Instance.GetFreeObject(NameObject.Explosion,transform.position,true);
            ShakeCamera.Instance.Shake();
            StartCoroutine(HideObject(2));
        }
    }

    IEnumerator HideObject(float timeWait)
    {
        yield return new WaitForSeconds(timeWait);
        gameObject.SetActive(false);
    }
    void SoundHitBox()
    {
        // The int overload excludes the upper bound, so cases 0, 1 and 2 are equally likely and
        // default is never reached.
        int i = Random.Range(0, 3);
        switch (i)
        {
            case 0:
                
                 Singleton<SoundManager>.Instance.PlayClip(SoundType.BoxWoodHit0);
                break;
            case 1:
                
                Singleton<SoundManager>.Instance.PlayClip(SoundType.BoxWoodHit1);
                break;
            case 2:
                
                Singleton<SoundManager>.Instance.PlayClip(SoundType.BoxWoodHit2);
                break;
            default:
                break;
        }
    }

    void SoundSmashBox()
    {
        // The upper bound is excluded here too, so one of the three smash clips is picked evenly.
        int i = Random.Range(0, 3);
        switch (i)
        {
            case 0:
                
                 Singleton<SoundManager>.Instance.PlayClip(SoundType.BoxWoodSmash0);
                break;
            case 1:
               
                Singleton<SoundManager>.Instance.PlayClip(SoundType.BoxWoodSmash1);
                break;
            case 2:
               
                Singleton<SoundManager>.Instance.PlayClip(SoundType.BoxWoodSmash2);
                break;
            default:
                break;
        }
    }
}
