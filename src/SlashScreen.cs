/*
 * When enabled, turns on one randomly chosen hand object and the fade object; its play button
 * loads the menu scene.
 */
using UnityEngine;

public class SlashScreen : MonoBehaviour
{
	[SerializeField] public GameObject fade;

	[SerializeField] public GameObject[] listHand;

	private void OnEnable()
	{
		listHand[Random.Range(0,listHand.Length)].SetActive(true);
		fade.SetActive(true);
	}
	public void ButtonPlay()
	{
		SceneGameManager.Instance.LoadSceneMenu();

	}
}
