using UnityEngine;

/// <summary>
/// Parallax layers that scroll with the player's walk while the camera follows, each at its own
/// speed.
/// </summary>
public class Background : MonoBehaviour
{
    public Transform[] listLayer;
    /// <summary>
    /// Units per second for the layer at the same index.
    /// </summary>
    public float[] listSpeed;

    public void Scroll_Next()
    {
        Scroll(Vector3.right);
    }

    public void Scroll_Pre()
    {
        Scroll(Vector3.left);
    }

    void Scroll(Vector3 direction)
    {
        for (int i = 0; i < listLayer.Length; i++)
        {
            listLayer[i].Translate(direction * listSpeed[i] * Time.deltaTime);
        }
    }
}
