/*
 * A boss bullet that restores its starting rotation each time it is enabled, then turns toward
 * 180° around z every frame. On touching land, it places a pooled impact effect at its own x,
 * keeping the effect's y, and deactivates.
 */
using UnityEngine;

public class BulletBoss1 : MonoBehaviour
{
    public bool isLeft;
    public Quaternion q; //An Quaternion is used to store 4 dimensional rotation information, Quaternions are well suited for representing orientation and rotation
    public float speedRotate=1.0f;
    void Awake()
    {
        q = transform.rotation;
    }
    private void OnEnable() {
       transform.rotation = q;
    }
 
    void Update()
    {

        
        // Using speedRotate times deltaTime as the Slerp factor makes the turn slow down as it
        // nears 180° rather than run at a fixed rate.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 180), speedRotate * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D col) {
        if(col.gameObject.layer == LayerDefind.LAND){
            GameObject effectBullet = PoolManager.Instance.GetFreeObject(NameObject.EffectBulletBoss1);
            effectBullet.transform.position = new Vector3(transform.position.x,effectBullet.transform.position.y,0);
            effectBullet.SetActive(true);
            gameObject.SetActive(false);

        }
    }
}
