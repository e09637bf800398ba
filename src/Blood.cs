/*
 * Blood drops are taken from a pool, launched upward with random spin and drift, then frozen with
 * a second sprite once they hit land. GetBlood spawns the requested count from six pooled
 * variants, and OnEnable resets each reused drop.
 */
using UnityEngine;

public class Blood : MonoBehaviour
{
    public SpriteRenderer spriteRender;
    public Sprite[] listSpr;
    public Rigidbody2D rigi;
    public CircleCollider2D circleCollider;
    public float speedRotate;
    public bool isRotate;
    public bool isCollision = false;
    /// <summary>
    /// Runs on each pool reuse, so it must undo the Static, non-rotating state left by the last
    /// landing.
    /// </summary>
    private void OnEnable() {
        rigi.bodyType = RigidbodyType2D.Dynamic;
        isCollision = false;
        isRotate = true;
        rigi.isKinematic = false;
        this.spriteRender.sprite = listSpr[0];
        this.speedRotate = Random.Range(-5f, 5f);
        // X ranges from -4 to 4 and Y from 3 to 6, so every drop starts moving upward.
        rigi.velocity = new Vector2(Random.Range(-4f, 4f), Random.Range(3f, 6f));
        circleCollider = GetComponent<CircleCollider2D>();
        circleCollider.enabled = true;
    }
    private void Update()
    {
        if (!isRotate)
            return;
        transform.Rotate(0, 0, speedRotate);
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        // isCollision makes the landing run only once per activation.
        if(col.gameObject.layer == LayerDefind.LAND && !isCollision)
        {
            this.isCollision = true;
            isRotate = false;
            Debug.Log("collision with land");  
            spriteRender.sprite = listSpr[1];
            transform.eulerAngles = new Vector3(0, 0, 0);
            rigi.isKinematic = true;
            rigi.bodyType = RigidbodyType2D.Static;
        }
    }
    private void Hide(){
        gameObject.SetActive(false);
    }
    public static void GetBlood(int amountIn, Vector3 v)
    {
        for (int i=0; i<amountIn;i++){
            // Integer Random.Range excludes the maximum, giving 0 to 5, and 5 falls to the else
            // branch.
            int index = Random.Range(0, 6);
            string name = string.Empty;
            if (index == 0)
                name = NameObject.Blood1;
            else if (index == 1)
                name = NameObject.Blood2;
            else if (index == 2)
                name = NameObject.Blood3;
            else if (index == 3)
                name = NameObject.Blood4;
            else if (index == 4)
                name = NameObject.Blood5;
            else
                name = NameObject.Blood6;
            PoolManager.Instance.GetFreeObject(name, v, true);
        }
    }
}
