/*
 * Runs a dog enemy. On each enable it loads its stats for its level from the shared enemy table
 * and resets its body, collider, death effects and health bar. Each frame it walks toward the
 * player, faces them and, while touching a player or people target, deals damage every half
 * second. Bullets and explosions lower hp through CheckHp, and at zero Die scores the kill, drops
 * a pooled coin and picks a death effect from the last weapon that hit. After the game finishes,
 * the dog only keeps walking its last direction and turns off once far from the camera.
 */
using UnityEngine;

public class DogController : Body 
{
	public DogBody dogBody;
	public DataEnemy dataEnemy;
	public bool isMove;
	public Rigidbody2D rigi;

	private Weapon weaponCurrent;
	public TypeDie typeDie;
	public GameObject[] listEnemyDie;
	public GameObject groundHp;
	public GameObject hpObj;
	/// <summary>
	/// The hp max.
	/// </summary>
	float hpMax;
	/// <summary>
	/// Seconds built up toward the next hit; it resets to zero on each hit.
	/// </summary>
	float countAttack;
	TargetType targetType;
	AttackType attackType;
	GameObject objTarget;
	/// <summary>
	/// Shared countdown between repeat damage ticks from any bullet staying inside the trigger.
	/// </summary>
	float countTimeDamageStay;
	/// <summary>
	/// Once the game is finished, a dog more than 20 units from the camera is turned off.
	/// </summary>
	private float m_DistanceLimit = 20f;
	// Use this for initialization
	void OnEnable () 
	{
		// GetData must run before Init, because Init copies the freshly loaded hp into hpMax for
		// the health bar ratio.
		GetData ();
		Init ();
	}

	void Update()
	{
		if(GameManager_Controll.Instance.finish)
		{
			float distaceCamera = Vector2.Distance(this.transform.position, Camera.main.transform.position);
			if(distaceCamera > m_DistanceLimit)
			{
				// Stopping coroutines and cancelling every pending Invoke leaves no queued
				// SleepToMove or StopThick call on the hidden dog.
				StopAllCoroutines();
				CancelInvoke();
				gameObject.SetActive(false);
				return;
			}
			// In the finished state the dog no longer tracks the player and keeps its last
			// direction. The hp bar scale is set to ±0.6 in step with the body's ±1 scale.
			if(isLeft)
			{
				transform.Translate(Vector3.left * moveSpeed*Time.deltaTime);
				transform.localScale = Vector3.one;
				groundHp.transform.localScale = Vector3.one * 0.6f;
				isLeft = true;
			}
			else
			{
				transform.Translate(Vector3.right * moveSpeed*Time.deltaTime);
				transform.localScale = new Vector3(-1, 1, 1);
				groundHp.transform.localScale = new Vector3(-0.6f, 0.6f, 0.6f);
				isLeft = false;
			}
			return;
		}
		// Movement runs before facing and attack in each frame.
		MoveToPlayer ();
		FlipBody ();
		Attack ();
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.layer == LayerDefind.BULLET)
		{
			// The bullet's weapon is stored so Die can choose the death sound and effect.
			float dame = col.gameObject.GetComponent<Bullet>().damage;
			weaponCurrent = col.gameObject.GetComponent<Bullet>().weaponType;
			CheckHp(dame);
			Blood.GetBlood(Random.Range(1, 4), this.transform.position);
			Singleton<SoundManager>.Instance.PlayClip(SoundType.EnemyHurt);
			// Only a hammer hit knocks the dog back.
			if(weaponCurrent == Weapon.Hammer)
			{
				Thick();
			}
		}
		// Explosion damage leaves weaponCurrent unchanged, so a kill by explosion uses the last
		// bullet's weapon for the death effect.
		if(col.gameObject.tag.Equals(LayerDefind.TAG_EXPLOSION))
		{
			float damageExp = col.gameObject.GetComponent<Explosion>().damage;
			CheckHp(damageExp);
		}
	}

	/// <summary>
	/// Contact sets the target on every physics step while it lasts. If both a player and a people
	/// target overlap in one step, the people check runs second and wins.
	/// </summary>
	void OnTriggerStay2D(Collider2D col)
	{
		if(col.gameObject.layer == LayerDefind.PLAYER)
		{
			targetType = TargetType.Player;
			isMove = false;
			isAttack = true;
			dogBody.Actack();
		}
		if(col.gameObject.layer == LayerDefind.PEOPLE)
		{
			targetType = TargetType.People;
			isMove = false;
			isAttack = true;
			dogBody.Actack();
		}
		if(col.gameObject.layer == LayerDefind.BULLET)
		{
			// While a bullet stays inside, damage is applied again each time 0.1 s of stay has
			// been counted.
			countTimeDamageStay -= Time.deltaTime;
			// For example, at a 0.02 s physics step the counter reaches zero about every fifth
			// call.
			if(countTimeDamageStay <= 0)
			{
				countTimeDamageStay = 0.1f;
				float dame = col.gameObject.GetComponent<Bullet>().damage;
				weaponCurrent = col.gameObject.GetComponent<Bullet>().weaponType;
				CheckHp(dame);
			}
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		// A dead dog ignores exits, so no resume to walking is scheduled after death.
		if(isDie)
		{
			return;
		}
		if(col.gameObject.layer == LayerDefind.PLAYER || col.gameObject.layer == LayerDefind.PEOPLE)
		{
			isAttack = false;
			CancelInvoke("SleepToMove");
			// Cancelling first keeps only one resume pending. The nested Random.Range gives a
			// delay from 0 up to 1.2 s that is skewed toward short waits; for example, an inner
			// pick of 0.6 limits the delay to 0–0.6 s.
			Invoke ("SleepToMove", Random.Range(0, Random.Range(0, 1.2f)));
		}
	}

	void SleepToMove()
	{
		isMove = true;
		// Walk is played only while the body is shown, since Die hides it.
		if(dogBody.gameObject.activeSelf)
		{
			dogBody.Walk();
		}
	}

	void MoveToPlayer()
	{
		if(isMove == false)
		{
			return;
		}
		if(CheckPositionPlayerLeft())
		{
			isLeft = true;
			transform.Translate(Vector3.left * moveSpeed*Time.deltaTime);
			FlipTurnLeft();
		}
		else
		{
			isLeft = false;
			transform.Translate(Vector3.right * moveSpeed*Time.deltaTime);
			FlipTurnRight();
		}
	}

	bool CheckPositionPlayerLeft()
	{
		Vector3 playerPossition = GameManager_Controll.Instance.player.transform.position;
		float distance = Vector2.Distance(playerPossition, this.transform.position);
		// A player within 0.5 units counts as not left, so the dog moves and faces right even when
		// the player is slightly to its left.
		if(playerPossition.x < this.transform.position.x && distance > 0.5f)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// The target is the people controller only when the attack type is People and that controller
	/// exists; every other case uses the player. Beyond 1.1 units the dog stops attacking and walks
	/// again.
	/// </summary>
	void CheckDistancePlayer()
	{
		Vector2 pDog = transform.position;
		Vector2 pTarget = Vector2.zero;
		if(attackType == AttackType.Player )
		{
			pTarget = PlayerController.Instance.transform.position;
		}
		else if(attackType == AttackType.People && Singleton<PepeolCareControl>.Instance != null )
		{
			pTarget = Singleton<PepeolCareControl>.Instance.transform.position;
		}
		else
		{
			pTarget = PlayerController.Instance.transform.position;
		}
		float distance = Vector2.Distance (pTarget, pDog);
		if(distance > 1.1f)
		{
			isAttack = false;
			dogBody.Walk();
			isMove = true;
		}
	}

	/// <summary>
	/// This runs every frame, even while the dog is not moving, so it keeps facing the player while
	/// attacking. Scale 1 faces left and scale −1 faces right.
	/// </summary>
	void FlipBody()
	{
		if(CheckPositionPlayerLeft())
		{
			transform.localScale = Vector3.one;
			groundHp.transform.localScale = Vector3.one*0.6f;
		}
		else
		{
			transform.localScale = new Vector3(-1,1,1);
			groundHp.transform.localScale = new Vector3(-1, 1, 1)*0.6f;
		}
	}

	void FlipTurnLeft()
	{
		transform.localScale = Vector3.one;
		groundHp.transform.localScale = Vector3.one*0.6f;
		isLeft = true;
	}

	void FlipTurnRight()
	{
		transform.localScale = new Vector3(-1,1,1);
		groundHp.transform.localScale = new Vector3(-0.6f, 0.6f, 0.6f);
		isLeft = false;
	}

	/// <summary>
	/// Thick enemy when use hammer attack.
	/// </summary>
	void Thick()
	{
		// Pushes the dog away from the player at 3 units per second. StopThick zeroes the velocity
		// 0.2 s later, after about 0.6 units of travel.
		if(CheckPositionPlayerLeft())
		{
			rigi.velocity = Vector2.right * 3f;
		}
		else
		{
			rigi.velocity = Vector2.left * 3f;
		}
		Invoke("StopThick",0.2f);
	}

	void StopThick()
	{
		rigi.velocity = Vector2.zero;
	}

	/// <summary>
	/// Checks the hp.
	/// </summary>
	/// <param name="damageIn">Damage in.</param>
	void CheckHp(float damageIn)
	{
		// Example: hp 10 and a hit of 12 give −2, which is clamped to 0 and triggers Die; the bar
		// then shows width 0.
		hp -= damageIn;
		if(hp <= 0)
		{
			hp = 0;
			isDie = true;
			Die();
		}
		ShowHpToUI();
	}

	void Die()
	{
		isMove = false;
		isDie = true;
		// Disabling the collider stops further trigger hits and contact attacks on the dead dog.
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		dogBody.gameObject.SetActive(false);
		GameManager_Controll.Instance.enemyKill++;
		GameManager_Controll.Instance.AddScore(score);
		Vector3 coinPos = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z);
		// The coin is spawned one unit above the dog.
		PoolManager.Instance.GetFreeObject(NameObject.Coin, coinPos, true);
		switch(weaponCurrent)
		{
		case Weapon.BulletCon: typeDie = TypeDie.Normal; Singleton<SoundManager>.Instance.PlayClip(SoundType.DieNormal0);
			break;
		case Weapon.BulletShotGun: typeDie = TypeDie.Normal; Singleton<SoundManager>.Instance.PlayClip(SoundType.DieNormal1);
			break;
		case Weapon.BulletAka: typeDie = TypeDie.Normal; Singleton<SoundManager>.Instance.PlayClip(SoundType.DieNormal2);
			break;
		case Weapon.BulletGunIce: typeDie = TypeDie.Ice; Singleton<SoundManager>.Instance.PlayClip(SoundType.DieIce);
			break;
		case Weapon.BulletGunLazer: typeDie = TypeDie.Electric; Singleton<SoundManager>.Instance.PlayClip(SoundType.DieFire);
			break;
		case Weapon.Hammer: typeDie = TypeDie.Normal; Singleton<SoundManager>.Instance.PlayClip(SoundType.DieNormal2);
			break;
		default: typeDie = TypeDie.Normal; Singleton<SoundManager>.Instance.PlayClip(SoundType.DieNormal0);
			break;
		}
		// The cast death type indexes listEnemyDie, so that array must be in TypeDie enum order.
		listEnemyDie[(int)typeDie].SetActive(true);
	}
	/// <summary>
	/// Init this class and enemy.
	/// </summary>
	void Init()
	{
		// All death effects are hidden again because a pooled dog may have shown one in its last
		// life.
		foreach(GameObject item in listEnemyDie)
		{
			item.SetActive(false);
		}
		Singleton<SoundManager>.Instance.PlayClip (SoundType.DogPant);
		gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		dogBody.gameObject.SetActive(true);
		isDie = false;
		isMove = true;
		// If GetData returned early, hp keeps its previous value, and that value becomes the new
		// maximum.
		hpMax = hp;
		countTimeDamageStay = 0.1f;
		dogBody.Walk();
		ShowHpToUI();
	}

	void ShowHpToUI()
	{
		// The bar's x scale is the hp fraction; for example, 30 of 120 hp gives 0.25.
		hpObj.transform.localScale = new Vector3(hp/hpMax, 1f, 1f);
	}

	/// <summary>
	/// Gets the data enemy.
	/// </summary>
	void GetData()
	{
		// With no enemy table present, the dog keeps whatever stat values it already has.
		if(DataObject.Instance == null)
		{
			return;
		}
		// The enemy name must match a table entry's name exactly.
		dataEnemy = DataObject.Instance.GetDataEnemy (myName);
		level = dataEnemy.level;
		// The level indexes the per-level hp and damage arrays.
		hp = dataEnemy.hp [level];
		damage = dataEnemy.damage [level];
		moveSpeed = dataEnemy.moveSpeed;
		attackSpeed = dataEnemy.attackSpeed;
		coin = dataEnemy.coin;
		score = dataEnemy.score;
		isAttack = false;
	}

	void Attack()
	{
		if(isAttack == false)
		{
			return;
		}
		countAttack += Time.deltaTime;
		// One hit every 0.5 s of contact, about every 30 frames at 60 fps. Each hit deals the
		// damage value for the dog's level.
		if(countAttack >= 0.5f)
		{
			countAttack = 0;
			if(targetType == TargetType.Player)
			{
				AttackPlayer ();
			}
			else if(targetType == TargetType.People)
			{
				AttackPeople();
			}
		}
	}

	void AttackPlayer()
	{
		if(isDie)
		{
			return;
		}
		PlayerController.Instance.Hurt(damage);
	}

	void AttackPeople()
	{
		if(isDie)
		{
			return;
		}
		Singleton<PepeolCareControl>.Instance.Hurt (damage);
	}
}
