/*
 * At start, shows the task time limit as minute and seconds joined by a colon, with no padding
 * added.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoTaskTime : MonoBehaviour {

	// Use this for initialization
	public Text txtTime;
	void Start () {
		txtTime.text = TaskManager.instance.taskTime.taskTime.minute + ":" + TaskManager.instance.taskTime.taskTime.seconds;
	}

}
