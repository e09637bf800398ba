/*
 * Plays the idle, walk, attack or die animator state by name on the dog's body animator.
 */
using UnityEngine;

public class DogBody : MonoBehaviour 
{
	public Animator aniBody;

	public void Stand()
	{
		aniBody.Play("Idle");
	}
	
	public void Walk()
	{
		aniBody.Play("Walk");
	}
	
	public void Actack()
	{
		aniBody.Play("Actack");
	}

	public void Die()
	{
		aniBody.Play("Die");
	}
}
