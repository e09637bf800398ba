/*
 * Plays a frame-by-frame sprite animation. Each enable restarts at frame 0, and every time seconds
 * the next sprite in listSprite is shown. After the last frame, the count wraps to 0. If isLoop is
 * off, that tick also hides objHideEndFrame, shows objActiveEndFrame and leaves the image
 * unchanged.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {

	// Use this for initialization
	public  Image img;
	public	CanvasGroup canvasGroup;
	public float time;
	private float timeCount;
	private int current = 0;
	public bool isLoop;
	public GameObject objHideEndFrame;
	public GameObject objActiveEndFrame;
	public Sprite[] listSprite;
	void Start () {
		
	}

	void OnEnable(){
		current = 0;
		timeCount = time;
		img.sprite = listSprite[current];
	}

	void Update () {
		timeCount -= Time.deltaTime;
		if(timeCount < 0 ){
			timeCount = time;
			++current;
			if(current >= listSprite.Length){
				current = 0;
				if(!isLoop){

					if(objHideEndFrame !=  null){
						objHideEndFrame.SetActive(false);
					}
					if( objActiveEndFrame !=  null){
						objActiveEndFrame.SetActive(true);
					}
					return;
				}	
			}
			img.sprite = listSprite[current];
		}
	}

	/// <summary>
	/// Fades the canvas group from 1 to 0 over about one second, then deactivates the object.
	/// </summary>
	IEnumerator Hide(){
		float amount = 1;
		while(amount > 0){
			amount -= Time.deltaTime ;
			canvasGroup.alpha = amount;
			yield return new WaitForEndOfFrame();
		}
		amount = 0;
		canvasGroup.alpha = amount;
		gameObject.SetActive(false);
	}
}
