/*
 * Mission briefing panel. At start it shows the description and info block that match the
 * TaskManager mission type, then plays the Open animation. The OK button plays a click and the
 * Close animation. StartPlay resumes time, plays the fight sound and starts the task, while
 * PauseGame freezes time by setting timeScale to zero. The slide-in and slide-out methods only
 * play their sounds, and this class does not call them or the start and pause methods itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroTask : MonoBehaviour {

	// Use this for initialization
	public Text txtDescription;
	public Animator animator;
	public GameObject infoTaskKill;
	public GameObject infoTaskTime;
	public GameObject infoTaskProtect;
	public GameObject infoTaskBoss;
	public string textTaskKillZombie = "You must to kill all the zombies to complete the mission, Let's move!";
	public string textTaskTime = "You must to survival on time";
	public string textTaskProtect = "You must to protect people to get out the zombies";
	public string textTaskBoss = "You must kill the zombie boss to complete mission";	

	void Start () {
		ShowInfoTask();
		animator.Play("Open");
	}
	public void ButtonOk(){
		Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
		animator.Play("Close");
	}

	public void StartPlay(){
		// Restores normal speed, undoing the timeScale of zero set by PauseGame.
		Time.timeScale = 1;
		Singleton<SoundManager>.Instance.PlayClip( SoundType.ArenaFight);
		TaskManager.instance.StartGame();
	}

	public void PauseGame(){
		Time.timeScale = 0;
	}

	private void ShowInfoTask(){ 
		if(TaskManager.instance.missionType == MissionType.KillZombie ){
			txtDescription.text = textTaskKillZombie;
			infoTaskKill.SetActive(true);
		}else if(TaskManager.instance.missionType == MissionType.Time){
			txtDescription.text = textTaskTime;
			infoTaskTime.SetActive(true);
		}else if(TaskManager.instance.missionType == MissionType.Protect){
			txtDescription.text = textTaskProtect;
			infoTaskProtect.SetActive(true);
		}else if(TaskManager.instance.missionType == MissionType.Boss){
			txtDescription.text = textTaskBoss;
			infoTaskBoss.SetActive(true);
		}else{
			txtDescription.text = textTaskKillZombie;
			infoTaskKill.SetActive(true);
		}

	}

	public void PlaySoundSlideIn(){
		Singleton<SoundManager>.Instance.PlayClip(SoundType.SlideIn);
	}
	public void PlaySoundSlideOut(){
		Singleton<SoundManager>.Instance.PlayClip(SoundType.SlideOut);
	}


}
