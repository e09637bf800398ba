/*
 * Turns the explosion's box collider on each time the object is enabled and off one second later,
 * cancelling that pending call on disable.
 */
using UnityEngine;


public class Explosion : MonoBehaviour
{
    public float damage;
    public BoxCollider2D boxCollider;

    private void OnEnable()
    {
        boxCollider.enabled = true;
        Invoke("HideCollider", 1f);
    }

    private void HideCollider()
    {
        boxCollider.enabled = false;
    }

    private void OnDisable()
    {
        CancelInvoke();
    }
}
