/*
 * Fills a notification panel with a title and description and shows it; hiding only closes the
 * panel. A click sound plays on both, and the texts stay until the next show replaces them.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotificationManager : MonoBehaviour {

	// Use this for initialization
	public GameObject panelNotification;
	public Text txtNameType;
	public Text txtDescription;
	public void ShowNotification(string nameType,string description){
		txtNameType.text = nameType;
		txtDescription.text = description;
		panelNotification.SetActive(true);
		Singleton<SoundManager>.Instance.PlaySoundButtonClick();
	}

	public void HideNotification(){
		Singleton<SoundManager>.Instance.PlaySoundButtonClick();
		panelNotification.SetActive(false);
	}

}
