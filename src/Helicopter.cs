/*
 * Stages a helicopter extraction. On Start it plays a looping sound, places itself at y 4.44 above
 * the posMove marker and, after two seconds, descends to the marker at one unit per second. On
 * arrival it shows the gate and effect, then enables its trigger one second later. When an object
 * on the player layer enters the trigger, the player body and controls are hidden and the
 * helicopter climbs back at two units per second. Two pooled rockets drop, the first after two
 * seconds and the second 0.3 seconds later. Reaching the start point stops the loop sound and
 * finishes the game.
 */
using UnityEngine;
using System.Collections;

public class Helicopter : MonoBehaviour {

	public Transform posRocket1;
	public Transform posRocket2;
	public Transform posMove;
	public GameObject  gate;
	public GameObject Effect;
	public BoxCollider2D boxCollider;
	private Vector3 posHelicopterStart;
	private Vector3 posHelicopterEnd;

	// Use this for initialization
	void Start () {

		Singleton<SoundManager>.Instance.PlayClipLoop(SoundType.Helicopter);
		// The start point keeps the marker's x but sits at a fixed height of 4.44, so the
		// helicopter comes straight down onto the marker.
		posHelicopterStart = new Vector3(posMove.position.x, 4.44f, 0);
		posHelicopterEnd = new Vector3(posMove.position.x, posMove.position.y, 0);
		transform.position = posHelicopterStart;
		StartCoroutine(Move());
	}


	IEnumerator DropRocket(float timeWait){
		yield return new WaitForSeconds(timeWait);
		Singleton<SoundManager>.Instance.PlayClip(SoundType.RocketFall);
		GameObject rocket1 = PoolManager.Instance.GetFreeObject(NameObject.RocketHelicopter);
		rocket1.transform.position = posRocket1.position;
		rocket1.SetActive(true);

		yield return new WaitForSeconds(0.3f);
		Singleton<SoundManager>.Instance.PlayClip(SoundType.RocketFall);
		GameObject rocket2 = PoolManager.Instance.GetFreeObject(NameObject.RocketHelicopter);
		rocket2.transform.position = posRocket2.position;
		rocket2.SetActive(true);
		yield return null;
	}

	IEnumerator Move(){
		yield return new WaitForSeconds(2.0f);
		// MoveTowards returns the target itself once it is within one step, so the loop ends
		// exactly on the marker; each pass waits about one frame.
		while(this.transform.position != posHelicopterEnd){
			this.transform.position =  Vector3.MoveTowards(this.transform.position, posHelicopterEnd, 1  * Time.deltaTime);
			yield return new WaitForSeconds(Time.deltaTime);
		}
		gate.SetActive(true);
		Effect.SetActive(true);
		yield return new WaitForSeconds(1);
		boxCollider.enabled = true;
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.layer == LayerDefind.PLAYER){
			PlayerController.Instance.HideBody();
			// Disabling the trigger at once stops a second player contact from starting the
			// fly-away and rocket coroutines again.
			boxCollider.enabled = false;
			StartCoroutine(HelicopterFLy());
			StartCoroutine(DropRocket(2));
		}
	}

	IEnumerator HelicopterFLy(){
		gate.SetActive(false);
		Effect.SetActive(false);
		boxCollider.enabled = false;
		GameManager_Controll.Instance.uiManager.buttonPlayerControl.SetActive(false);
		yield return new WaitForSeconds(1);
		while(this.transform.position != posHelicopterStart){
			this.transform.position =  Vector3.MoveTowards(this.transform.position, posHelicopterStart, 2  * Time.deltaTime);
			yield return new WaitForSeconds(Time.deltaTime);
			}
		StartCoroutine(FinishGameNextMission(0.0f));
	}

	
	IEnumerator FinishGameNextMission(float timeWait){
		yield return new WaitForSeconds(timeWait);
		Singleton<SoundManager>.Instance.StopClipLoop();
		GameManager_Controll.Instance.FinishGame();

	}
	

}
