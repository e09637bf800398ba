using UnityEngine;

/// <summary>
/// Holds map unlock settings; its methods have no behaviour here.
/// </summary>
public class MapUnlock : MonoBehaviour {

	public string keyMap;
	public int startMap;
	public bool isUnlock;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void CheckMapUnlock(){
	}

	void UnlockMap(){
	}
}
