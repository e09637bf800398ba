/*
 * Base component whose virtual StartGame does nothing unless a subclass overrides it.
 */
using UnityEngine;

public class TaskGame : MonoBehaviour {

	
	public virtual void StartGame () {
			
	}
}	
