/*
 * Moves the bullet along its local right axis at speed units per second every frame.
 */
using UnityEngine;
public class BulletCon : Bullet
{
    void Update()
    {
        Move();
    }
    void Move()
    {
        transform.Translate(Vector3.right * speed * Time.deltaTime);

    }
}
