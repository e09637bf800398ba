using UnityEngine;

public class BulletEffectBoss1 : Bullet
{
     /// <summary>
     /// The empty override keeps the damage data but stops the effect from deactivating on contact.
     /// </summary>
     public override void OnTriggerEnter2D(Collider2D col) {
      
    }
}
