/*
 * Death visual for a zombie: on a disable after its second enable, it spawns a pooled normal or
 * fire die effect at its position.
 */
using UnityEngine;

public enum TypeZombie{
	ZombieNormal,
	ZombiePolice,
	ZombieCook
}

public class ZombieDie : MonoBehaviour {
	public string myName;
	public TypeZombie typeZombie;
	public TypeDie typeDie;

	/// <summary>
	/// Counts enables and is never reset, so the first enable-disable cycle spawns nothing.
	/// </summary>
	int count;

	void OnEnable()
	{
		count++;
	}

	void GetEffect()
	{
		if(typeDie == TypeDie.Normal){
			PoolManager.Instance.GetFreeObject(NameObject.EffectDieNormal,transform.position,true);
		}else if(typeDie == TypeDie.Fire){
			
			PoolManager.Instance.GetFreeObject(NameObject.EffectDieFire,transform.position,true);
		}
	}

	void OnDisable()
	{
		
		if(count >= 2){
			GetEffect();
		}
	}
}
