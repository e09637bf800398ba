using UnityEngine;

public class BulletBoss2 : Bullet
{
    /// <summary>
    /// Overrides the trigger with an empty body, so unlike Bullet it stays active after contact.
    /// </summary>
    public override void OnTriggerEnter2D(Collider2D col) {
      
    }


}
