/*
 * Drives one zombie: each frame it walks toward the player, counts down to its next hit while
 * touching the player or the people, and groans at random. Once the game manager's finish flag is
 * set, it instead keeps walking its current way and deactivates itself beyond 20 units from the
 * main camera. Bullets and explosions entering its 2D trigger lower hp through CheckHp, which
 * calls Die at zero to update kills, score and experience, drop an item and show a death visual
 * chosen by the last weapon. OnEnable reloads stats and resets state through Init so the object
 * can be enabled again, and OnDisable spawns a death effect only after a death.
 */
using UnityEngine;

public enum TypeDie{

	Normal,
	Fire,
	Electric,
	Ice
}

public enum AttackType{
	Player,
	People
}

public class ZombieController : Body {

	public BodyEnemy bodyEnemy;

	public DataEnemy dataEnemy;

	public TypeDie typeDie;

	public bool isMove;

	public Rigidbody2D rigi;

	/// <summary>
	/// Indexed by (int)typeDie in Die, so entries must follow TypeDie order (Normal, Fire,
	/// Electric, Ice), and there must be at least four because Ice is index 3.
	/// </summary>
	public GameObject[] listEnemyDie;

	/// <summary>
	/// Seconds left until the next hit. It is reset to attackSpeed after each hit and in Init, but
	/// not when an attack ends, so a leftover countdown carries into the next contact.
	/// </summary>
	private float countTimeAttack;

	/// <summary>
	/// The last weapon that hit, which Die uses to pick the death visual and sound; Init resets it
	/// to BulletCon, so a kill by explosion alone uses that default.
	/// </summary>
	private Weapon weaponCurrent;

	public Transform posInitHurt;

	public GameObject groundHp;

	public GameObject objHp;

	public AttackType attackType;

	/// <summary>
	/// hp as it stood in Init, used as the denominator of the hp bar.
	/// </summary>
	private float hpMax;

	private float countTimeAppear;

	/// <summary>
	/// One timer shared by every bullet staying in the trigger, since each bullet's OnTriggerStay2D
	/// call subtracts from it.
	/// </summary>
	private float countTimeDamageStay;

	/// <summary>
	/// Distance from the main camera beyond which a zombie deactivates itself after the level
	/// finishes.
	/// </summary>
	private float m_DistanceLimit = 20;
	/// <summary>
	/// GetData runs in Awake, OnEnable and Start; each call reloads stats from DataObject and does
	/// nothing while DataObject.Instance is null.
	/// </summary>
	void Awake()
	{
		GetData ();
	}
	void OnEnable()
	{
		GetData ();
		// Init must follow GetData, because it copies the freshly loaded hp into hpMax and
		// attackSpeed into countTimeAttack.
		Init ();
	}

	// Use this for initialization
	void Start () {
		GetData ();
	}
	
	// Update is called once per frame
	void Update () {
		//Move
		if(GameManager_Controll.Instance.finish){
			// Vector3.Distance includes z, which Init sets to five times y.
			float distance = Vector3.Distance(this.transform.position,Camera.main.transform.position);
			if(distance > m_DistanceLimit){
				// Deactivating here runs OnDisable, which spawns no death effect because isDie is
				// false.
				this.StopAllCoroutines();
				this.CancelInvoke();
				this.gameObject.SetActive(false);
				return;
			}
			// After the finish the zombie ignores the player and keeps walking the way it last
			// faced, reapplying that facing's flip each frame.
			if(isLeft){
				this.transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
				this.transform.localScale = Vector3.one;
				groundHp.transform.localScale = Vector3.one * 0.6f;
				isLeft = true;
			}
			else{
				this.transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
				this.transform.localScale = new Vector3(-1,1,1);
				groundHp.transform.localScale = new Vector3(-0.6f,0.6f,0.6f);
				isLeft = false;
			}
			return;
		}

		MoveToPlayer();
		CountAttack ();
		SoundAppear();

		CheckNearPlayer();
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(isDie){
			return;
		}
		// A bullet deals its damage once on entry; bullets that stay then deal damage on the 0.1 s
		// timer in OnTriggerStay2D.
		if(col.gameObject.layer == LayerDefind.BULLET){

			float damageReceived = col.gameObject.GetComponent<Bullet>().damage;
			weaponCurrent = col.gameObject.GetComponent<Bullet>().weaponType;
			CheckHp(damageReceived);

			InitHurt();

			SoundManager.Instance.PlayClip(SoundType.EnemyHurt);

			// Hammer hits also knock the zombie back through Thick.
			if(weaponCurrent == Weapon.Hammer){
				Thick();
			}
		}
		// Explosions are matched by tag rather than by layer, and they do not update
		// weaponCurrent.
		if(col.gameObject.tag.Equals(LayerDefind.TAG_EXPLOSION)){
			float damageReceived = col.gameObject.GetComponent<Explosion>().damage;
			CheckHp(damageReceived);
			SoundManager.Instance.PlayClip(SoundType.EnemyHurt);
		}
	}

	void OnTriggerStay2D(Collider2D col)
	{

		if(isDie){
			return;
		}

		// Contact with either target halts walking and starts the attack countdown; when both are
		// touching, whichever stay callback ran last decides attackType.
		if(col.gameObject.layer == LayerDefind.PLAYER){
			attackType = AttackType.Player;
			isMove = false;
			bodyEnemy.Stand();
			isAttack = true;
		}
		if(col.gameObject.layer == LayerDefind.PEOPLE){
			attackType = AttackType.People;
			isMove = false;
			bodyEnemy.Stand();
			isAttack = true;
		}
		// A bullet staying in the trigger deals damage each time 0.1 s of stay time has been
		// counted.
		if(col.gameObject.layer == LayerDefind.BULLET){
			countTimeDamageStay -= Time.deltaTime;
			if(countTimeDamageStay <= 0){
				countTimeDamageStay = 0.1f;
				float damageReceived = col.gameObject.GetComponent<Bullet>().damage;
				weaponCurrent = col.gameObject.GetComponent<Bullet>().weaponType;
				CheckHp(damageReceived);
			}	
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if(isDie){
			return;
		}
		// CancelInvoke first keeps only one pending SleepToMove. The delay is nested: an inner
		// draw of 0.6 gives an outer draw between 0 and 0.6, which skews pauses toward short
		// values under 1.2 s.
		if(col.gameObject.layer == LayerDefind.PLAYER || col.gameObject.layer == LayerDefind.PEOPLE){
			isAttack = false;
			CancelInvoke("SleepToMove");
			Invoke("SleepToMove", Random.Range(0f,Random.Range(0f,1.2f)));
		}
	}

	//Sleep Attack
	void SleepToMove()
	{
		isMove = true;
		// After Die the body object is inactive, so no walk animation is started on it.
		if(bodyEnemy.gameObject.activeSelf){
			bodyEnemy.Walk();
		}
	}

	/// <summary>
	/// Stays put while isMove is false, which contact with a target and Die both set.
	/// </summary>
	void MoveToPlayer()
	{
		if(!isMove){
			return;
		}
		if(isDie){
			return;
		}

		//Move
		Vector2 posPlayer = GameManager_Controll.Instance.player.transform.position;
		float distance = Vector2.Distance(posPlayer,this.transform.position);
		// Steps left only when CheckPositionPlayerLeft holds, which already implies a distance
		// over 1; otherwise, including when the player is within 1 unit, it steps right.
		if(CheckPositionPlayerLeft()  && distance > 0.5f)
		{ 
			isLeft = true;
			this.transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
			FlipTurnLeft();
		}
		else
		{	
			isLeft = false;
			this.transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
			FlipTurnRight();
		}
	}

	/// <summary>
	/// True only when the player is strictly to the left and more than 1 unit away in 2D.
	/// </summary>
	bool CheckPositionPlayerLeft()
	{
		Vector2 posPlayer = GameManager_Controll.Instance.player.transform.position;
		float distance = Vector2.Distance(posPlayer,this.transform.position);
		if(posPlayer.x < this.transform.position.x && distance > 1f )
		{ 
			return true;
		}
		return false;
	}

	void FlipBody()
	{	
		if(isDie){
			return;
		}

		if(GameManager_Controll.Instance.finish){
			return;
		}

		if(GameManager_Controll.Instance.isGameover){
			return;
		}

		if(CheckPositionPlayerLeft())
		{ 
			this.transform.localScale = Vector3.one;
			groundHp.transform.localScale = Vector3.one * 0.6f;
			isLeft = true;
		}
		else
		{	
			this.transform.localScale = new Vector3(-1,1,1);
			groundHp.transform.localScale = new Vector3(-0.6f,0.6f,0.6f);
			isLeft = false;
		}
	}

	/// <summary>
	/// An x scale of 1 faces left and -1 faces right; groundHp keeps a 0.6 size with the matching
	/// sign.
	/// </summary>
	void FlipTurnLeft()
	{
		this.transform.localScale = Vector3.one;
		groundHp.transform.localScale = Vector3.one * 0.6f;
		isLeft = true;
	}

	void FlipTurnRight()
	{
		this.transform.localScale = new Vector3(-1,1,1);
		groundHp.transform.localScale = new Vector3(-0.6f,0.6f,0.6f);
		isLeft = false;
	}

	//Get Data
	void GetData()
	{
		if(DataObject.Instance == null){
			return;
		}
		// Stats are looked up by myName; level indexes the hp and damage arrays, so each needs at
		// least level + 1 entries.
		dataEnemy = DataObject.Instance.GetDataEnemy(myName);
		level = dataEnemy.level;
		hp = dataEnemy.hp[level];
		damage = dataEnemy.damage[level];
		moveSpeed = dataEnemy.moveSpeed;
		attackSpeed = dataEnemy.attackSpeed;
		coin = dataEnemy.coin;
		score = dataEnemy.score;
		experience = dataEnemy.experience;
	}

	//Check Hp
	void CheckHp(float damageIn)
	{
		hp -= damageIn;
		// Clamping to 0 keeps the hp bar from getting a negative width; Die guards itself against
		// a second call.
		if(hp <= 0){
			hp = 0;
			Die();
		}

		ShowHpToUI();
	}

	//Count Attack
	void CountAttack()
	{
		if(!isAttack){
			return;
		}
		
		if(GameManager_Controll.Instance.isGameover){
			return;	
		}

		if(GameManager_Controll.Instance.finish){
			return;	
		}

		if(isDie){
			return;
		}

		// Example: with attackSpeed 1.5, the first hit lands once more than 1.5 s of contact have
		// been counted, then every 1.5 s after that.
		countTimeAttack -= Time.deltaTime;
		if(countTimeAttack < 0){	
			countTimeAttack = attackSpeed;
			if(attackType == AttackType.Player){
				AttackPlayer();
			}else if(attackType == AttackType.People){
				AttackPeople();
			}
		}
	}

	void AttackPlayer()
	{
		if(isDie){
			return;
		}
		PlayerController.Instance.Hurt(damage);
	}

	void AttackPeople()
	{
		if(isDie){
			return;
		}
		PepeolCareControl.Instance.Hurt(damage);
	}

	//Die
	void Die()
	{
		if(isDie){
			return;
		}
		// The int overload gives 3 to 5 blood drops.
		Blood.GetBlood(Random.Range(3,6),transform.position);

		groundHp.SetActive(false);
		isMove = false;
		isDie = true;
		// Disabling the collider stops further trigger callbacks for this zombie.
		this.gameObject.GetComponent<BoxCollider2D>().enabled = false;

		//Sleep Body Enemy
		bodyEnemy.gameObject.SetActive(false);

		GameManager_Controll.Instance.enemyKill++;
		GameManager_Controll.Instance.UpdataValueTask();
		GameManager_Controll.Instance.AddScore(score);
		PlayerController.Instance.PlusExperience(experience);

		DropItem();

		InitPoint();

		// Ice bullets give TypeDie.Ice, and laser bullets give TypeDie.Electric with the DieFire
		// clip. Every other weapon gives TypeDie.Normal with one of the three DieNormal clips.
		switch(weaponCurrent){
			case Weapon.BulletCon :
				typeDie = TypeDie.Normal;
				SoundManager.Instance.PlayClip(SoundType.DieNormal0);
				break;
			case Weapon.BulletShotGun :
				typeDie = TypeDie.Normal;
				SoundManager.Instance.PlayClip(SoundType.DieNormal1);
				break;
			case Weapon.BulletAka:
				typeDie = TypeDie.Normal;
				SoundManager.Instance.PlayClip(SoundType.DieNormal2);
				break;
			case Weapon.BulletGunIce:
				typeDie = TypeDie.Ice;
				SoundManager.Instance.PlayClip(SoundType.DieIce);
				break;
			case Weapon.BulletGunLazer:
				typeDie = TypeDie.Electric;
				SoundManager.Instance.PlayClip(SoundType.DieFire);
				break;

			case Weapon.Hammer:
				typeDie = TypeDie.Normal;
				SoundManager.Instance.PlayClip(SoundType.DieNormal2);
				break;

			default :
				typeDie = TypeDie.Normal;
				SoundManager.Instance.PlayClip(SoundType.DieNormal0);
				break;
		}

		// Turns on the child visual whose index is the TypeDie value.
		listEnemyDie[(int)typeDie].SetActive(true);
	}

	void Init()
	{
		foreach(GameObject obj in listEnemyDie){
			obj.SetActive(false);
		}

		// Depth follows height: a zombie at y = -2 gets z = -10.
		this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.y*5f);

		bodyEnemy.gameObject.SetActive(true);

		this.gameObject.GetComponent<BoxCollider2D>().enabled = true;
		isDie = false;
		isLeft = true;
		isMove = true;
		isAttack = false;

		// If GetData returned early, hpMax keeps whatever hp the object already had.
		hpMax = hp;
		// Integer overload, so the first groan comes after 5 to 11 whole seconds.
		countTimeAppear = Random.Range(5,12);
		countTimeAttack = attackSpeed;
		countTimeDamageStay = 0.1f;

		typeDie = TypeDie.Normal;
		bodyEnemy.Walk();

		weaponCurrent = Weapon.BulletCon;

		ShowHpToUI();
		groundHp.SetActive(true);
	}

	void OnDisable()
	{
		// Invokes and coroutines are cleared on every disable, dead or not, so a pending
		// SleepToMove or StopThick never fires later.
		CancelInvoke();
		StopAllCoroutines();
		if(!isDie){
			return;
		}

		string nameEffect =  NameObject.EffectDieNormal;

		switch(typeDie){
			case TypeDie.Normal :
				nameEffect = NameObject.EffectDieNormal;
				break;
			case TypeDie.Fire :
				nameEffect = NameObject.EffectDieFire;
				break;
			case TypeDie.Ice :

				// Ice deaths play DieIce and scatter ice blocks, then return before the generic
				// effect is spawned.
				SoundManager.Instance.PlayClip(SoundType.DieIce);

				// Random.Range is drawn anew on each loop check, so 2 to 4 blocks spawn: the first
				// two always, a third when a draw gives 3 or 4, and a fourth only when the later
				// draw gives 4.
				for(int i = 0; i <  Random.Range(2,5); i++){
					PoolManager.Instance.GetFreeObject(NameObject.BlockIce,posInitHurt.position,true);	
				}						
				return;
			// Electric deaths fall through to here and get the normal effect.
			default :
				nameEffect = NameObject.EffectDieNormal;
				break;	
		}
		PoolManager.Instance.GetFreeObject(nameEffect,this.transform.position,true);
	}
		
	void SoundAppear()
	{
		if(isDie){
			return;
		}
		countTimeAppear -= Time.deltaTime;
		if(countTimeAppear <= 0){
			countTimeAppear = Random.Range(5,12);
			// The int overload gives 0 to 2, choosing one of the three appear clips.
			int ran = Random.Range(0,3);
			if(ran == 0){
				SoundManager.Instance.PlayClip(SoundType.Appear0);
			}else if(ran == 1){
				SoundManager.Instance.PlayClip(SoundType.Appear1);
			}else{
				SoundManager.Instance.PlayClip(SoundType.Appear2);
			}
		}
	}
		
	void Thick()
	{
		if(CheckPositionPlayerLeft())
		{	
			// Pushes away from the player at 3 units per second for 0.24 s until StopThick zeroes
			// velocity; a player within 1 unit counts as being on the right, so the push goes
			// left.
			rigi.velocity = Vector2.right * 3;
		}
		else
		{
			rigi.velocity = Vector2.left * 3;
		}
		Invoke("StopThick",0.24f);
	}

	void StopThick()
	{
		rigi.velocity = Vector2.zero;
	}

	void InitHurt()
	{
		GameObject hurt = PoolManager.Instance.GetFreeObject(NameObject.Hurt,posInitHurt.position,true);

		// The hurt effect is mirrored to -1 when the zombie faces left.
		if(isLeft){
			hurt.transform.localScale = new Vector3(-1,1,1);
		}else{
			hurt.transform.localScale = Vector3.one;
		}
	}

	void ShowHpToUI()
	{
		// Bar width is the remaining fraction; for example, hp 30 of hpMax 120 gives 0.25.
		objHp.transform.localScale = new Vector3(hp/hpMax,1,1);
	}

	void DropItem()
	{
		string nameItem = GameManager_Controll.Instance.itemManager.GetNameItem();
		// The drop spawns one unit above the zombie.
		Vector3 posInit = new Vector3(transform.position.x,transform.position.y+1,transform.position.z);
		PoolManager.Instance.GetFreeObject(nameItem,posInit,true);
	}

	void CheckNearPlayer()
	{
		if(!isAttack){
			return;
		}
		Vector2 posMe = transform.position;

		Vector2 posTarget = Vector2.zero;
		if(attackType == AttackType.Player){
			posTarget = PlayerController.Instance.transform.position;
		}else if(attackType == AttackType.People){
			// If the people target is gone, the distance is measured to the player instead.
			if(PepeolCareControl.Instance != null){
				posTarget = PepeolCareControl.Instance.transform.position;
			}else{
				posTarget = PlayerController.Instance.transform.position;
			}
		}


		float distance = Vector2.Distance(posTarget,posMe);
		// Beyond 1.1 units the attack stops, and walking resumes after the same random delay used
		// in OnTriggerExit2D.
		if(distance > 1.1f){
			isAttack =false;
			CancelInvoke("SleepToMove");
			Invoke("SleepToMove", Random.Range(0f,Random.Range(0f,1.2f)));
		}
	}

	void InitPoint()
	{
		// The Point marker spawns only during play of a KillZombie mission whose task panel is
		// showing.
		if(GameManager_Controll.Instance.finish){
			return;
		}

		if(GameManager_Controll.Instance.isGameover){
			return;
		}

		if(TaskManager.instance.missionType != MissionType.KillZombie){
			return;
		}

		if(!GameManager_Controll.Instance.uiManager.infoTaskKillZombie.activeSelf){
			return;
		}

		PoolManager.Instance.GetFreeObject(NameObject.Point,transform.position,true);
	}
}
