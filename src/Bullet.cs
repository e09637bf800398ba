/*
 * Holds a projectile's speed, damage and weapon type, and deactivates the projectile when it
 * touches any trigger.
 */
using UnityEngine;
public class Bullet : MonoBehaviour
{
    public float speed;
    public float damage;
    public Weapon weaponType;
    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        gameObject.SetActive(false);
    }

}
