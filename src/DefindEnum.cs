using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Empty class with no members or behaviour.
/// </summary>
public class DefindEnum 
{
	
}
