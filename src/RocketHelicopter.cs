/*
 * Flies along its local up axis at 8 units per second; on hitting land it plays a blast, shakes
 * the camera, deactivates itself and spawns a pooled explosion at its position.
 */
using UnityEngine;

public class RocketHelicopter : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.layer == LayerDefind.LAND)
        {
            Singleton<SoundManager>.Instance.PlayClip(SoundType.Bom);
            ShakeCamera.Instance.Shake();
            this.gameObject.SetActive(false);
            PoolManager.Instance.GetFreeObject(NameObject.Explosion, this.gameObject.transform.position, true);
        }
    }


    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.up * 8f * Time.deltaTime);
    }
}
