using UnityEngine;

public class HideObject : MonoBehaviour {

	// Use this for initialization
	public GameObject obj;

	/// <summary>
	/// Does nothing when no target is assigned.
	/// </summary>
	public void Hide(){
		if(obj ==  null){
			return;
		}
		obj.SetActive(false);
	}

}
