using UnityEngine;

/// <summary>
/// Shakes its object (the camera, a child of the object that follows the player) for duration
/// seconds by up to magnitude units, then puts it back.
/// </summary>
public class ShakeCamera : MonoBehaviour
{
    public static ShakeCamera Instance;
    public float duration = 0.2f;
    public float magnitude = 0.2f;
    private float timeShake;
    private Vector3 offset;

    void Awake()
    {
        Instance = this;
    }

    public void Shake()
    {
        timeShake = duration;
    }

    void Update()
    {
        transform.localPosition = transform.localPosition - offset;
        offset = Vector3.zero;
        if (timeShake > 0)
        {
            timeShake -= Time.deltaTime;
            offset = new Vector3(Random.Range(-magnitude, magnitude), Random.Range(-magnitude, magnitude), 0);
            transform.localPosition = transform.localPosition + offset;
        }
    }
}
