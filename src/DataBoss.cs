using UnityEngine;

/// <summary>
/// Holds boss settings on a scene object.
/// </summary>
public class DataBoss : MonoBehaviour
{
    public Boss boss;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
