/*
 * Deactivates its object after timeLive seconds when timeLive is non-zero. When hideOverCamera is
 * set, it also deactivates the object as soon as its position leaves a box around the main camera.
 */
using UnityEngine;

public class TimeToLive : MonoBehaviour
{
    public bool hideOverCamera;
    public float timeLive;
    private float countTime;
    private void Start()
    {

    }
    private void OnEnable()
    {
        // A timeLive of 0 turns the timer off. Otherwise the countdown restarts from timeLive each
        // time the object is enabled.
        if (timeLive != 0)
        {
            countTime = timeLive;
        }
    }

    private void Update()
    {
        if (hideOverCamera)
        {
            // height is the top edge of the orthographic view, and the bottom is height minus
            // twice orthographicSize. With the camera at (3, 0) and size 5, x must stay within -4
            // to 10 and y within -5 to 5.
            float height = Camera.main.transform.position.y + Camera.main.orthographicSize;
            float right = Camera.main.transform.position.x + height + 2;
            float left = -Camera.main.transform.position.x + height + 2;
            float x = this.gameObject.transform.position.x;
            float y = this.gameObject.transform.position.y;
            if (x > right || x < -left || y > height || y < height - 2 * Camera.main.orthographicSize)
            {
                this.gameObject.SetActive(false);
            }
        }
        if (timeLive != 0)
        {
            countTime -= Time.deltaTime;
            if (countTime < 0)
            {
                this.gameObject.SetActive(false);
            }
        }
       
    }
}
