/*
 * Bullet subtype for the shotgun that exposes a public box collider field.
 */
using UnityEngine;

public class BulletShotGun : Bullet 
{
	public BoxCollider2D boxCol;
	void OnEnable()
	{
	}

	public override void OnTriggerEnter2D(Collider2D other)
	{
	}

	void OnDisable()
	{
	}
}
