/*
 * Plays the case-drop sound each time this object starts a 2D collision.
 */
using UnityEngine;

public class CaseBullet : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D col)
	{
		Singleton<SoundManager>.Instance.PlayClip(SoundType.CaseBulletDrop);
	}
}
