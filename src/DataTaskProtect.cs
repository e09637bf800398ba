using UnityEngine;

/// <summary>
/// Holds defend-mission settings on a scene object.
/// </summary>
public class DataTaskProtect : MonoBehaviour
{
    public Protect protect;

	
	// Start is called before the first frame update
	void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
