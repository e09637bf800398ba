using UnityEngine;

/// <summary>
/// Protect briefing panel with no logic; IntroTask only activates it.
/// </summary>
public class InfoTaskProtect : MonoBehaviour {

// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		}
}
