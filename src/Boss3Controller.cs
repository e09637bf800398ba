/*
 * Runs the third boss, which attacks by rising, tracking the player sideways and slamming down.
 * Update only keeps it facing the player; all movement comes from the Attack coroutine. Attack
 * restarts itself after each slam with a fresh 5 to 7 s delay, the first delay being 0 to 3 s. The
 * collider is off while airborne and comes back on landing, together with the damage object and
 * particles. Death stops the attack loop and finishes the boss task right after scheduling the
 * blood.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss3Controller : Body
{
    public BoxCollider2D boxCollider;
    public GameObject shadow;
    public GameObject bossBody;
    public GameObject objPlayerTarget;
    public GameObject boss;
    public GameObject objWarning;
    public GameObject effectAttack;
    public GameObject objDamage;
    private float hpMax;
    public bool isMove;
    public GameObject hpObject;
    public GameObject hpGround;
    public Transform posInitBlood;
    public ParticleSystem particleAttack;
    public float speedFly;
    void OnEnable()
    {

    }
    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        if (isDie)
        {
            return;
        }
        FlipBody();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.layer == LayerDefind.BULLET)
        {
            CheckHp(col.gameObject.GetComponent<Bullet>().damage);
            InitBlood();
        }




    }
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.layer == LayerDefind.BULLET)
        {
            CheckHp(col.gameObject.GetComponent<Bullet>().damage);
        }
    }
    void Init()
    {
        objPlayerTarget = PlayerController.Instance.gameObject;
        // The damage object's Bullet takes this boss's damage value once, at Init.
        objDamage.GetComponent<Bullet>().damage = damage;
        StartCoroutine(Attack(Random.Range(0f, 3f)));
        boxCollider.enabled = true;
        isMove = true;
        hpMax = hp;
    }
    bool CheckPositionPlayerLeft()
    {
        float positionPlayer = GameManager_Controll.Instance.player.transform.position.x;
        if (positionPlayer < transform.position.x)
        {
            return true;
        }
        return false;
    }
    void FlipBody()
    {

        if (CheckPositionPlayerLeft())
        {
            transform.localScale = Vector3.one;
            hpGround.transform.localScale = Vector3.one;
            isLeft = true;
        }
        else
        {
            transform.localScale = new Vector3(-1, 1, 1);
            hpGround.transform.localScale = new Vector3(-1, 1, 1);
            isLeft = false;
        }

    }

    void CheckHp(float damageIn)
    {
        // Hits are ignored once hp has reached zero, so Die runs only once.
        if (hp <= 0)
        {
            return;
        }
        hp -= damageIn;
        if (hp <= 0)
        {
            hp = 0;
            Die();
        }
        ShowHpToUI();
    }
    void ShowHpToUI()
    {
        float ratio = hp / hpMax;
        hpObject.transform.localScale = new Vector3(ratio, 1, 1);

    }
    void InitBlood()
    {
        Blood.GetBlood(2, posInitBlood.position);
    }
    void Die()
    {
        // Stopping all coroutines ends the self-restarting Attack loop at whatever stage it is in.
        StopAllCoroutines();
        boxCollider.enabled = false;
        hpObject.SetActive(false);
        hpGround.SetActive(false);
        isDie = true;
        isMove = false;
        GameManager_Controll.Instance.isBoosDie = true;
        Singleton<SoundManager>.Instance.PlayClip(SoundType.BossAppear);
        Invoke(nameof(InitBloodWhenDie), 2);
    }
    void InitBloodWhenDie()
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.BossAppear);
        // Blood is scheduled every 0.2 s up to 4.8 s and Hide at 4.8 s, while the death clip and
        // FinishTask run immediately.
        for (int i = 0; i < 25; i++)
        {
            Invoke(nameof(InitBlood), i / 5f);

            if (i == 24)
            {
                Singleton<SoundManager>.Instance.PlayClip(SoundType.BossDie0);
                Invoke(nameof(Hide), i / 5f);
            }
        }
        TaskManager.instance.taskBoss.FinishTask();
    }
    void Hide()
    {

        GameManager_Controll.Instance.ShowEffectDie(bossBody.transform.position);
        // Hide deactivates the boss object rather than the object this script is on.
        boss.SetActive(false);

    }
    IEnumerator Attack(float timeWait = 0)
    {
        if (isDie)
        {
            StopCoroutine(nameof(Attack));
        }
        yield return new WaitForSeconds(timeWait);
        // The collider stays off through the 2 s pause, the rise, the tracking and the descent, so
        // bullets cannot hurt the boss in the air.
        boxCollider.enabled = false;
        yield return new WaitForSeconds(2f);

        // The body rises straight up to world y 5, keeping its x and z, at speedFly units per
        // second.
        Vector3 posFly = new Vector3(bossBody.transform.position.x, 5, bossBody.transform.position.z);
        // MoveTowards returns the target exactly once it is within one step, so this equality test
        // ends the loop for a positive speedFly.
        while (bossBody.transform.position != posFly)
        {
            yield return new WaitForSeconds(Time.deltaTime);
            bossBody.transform.position = Vector3.MoveTowards(bossBody.transform.position, posFly, speedFly * Time.deltaTime);


        }

        yield return new WaitForSeconds(1f);
        objWarning.SetActive(true);

        // For a random 3 to 5 s, the boss slides toward the player's x at up to 10 units per
        // second, keeping its own height; objWarning stays on through this and the 1 s pause that
        // follows.
        float countTimeTarget = Random.Range(3, 5f);
        while (countTimeTarget > 0)
        {
            yield return new WaitForSeconds(Time.deltaTime);
            countTimeTarget -= Time.deltaTime;
            Vector3 posTarget = new Vector3(objPlayerTarget.transform.position.x, boss.transform.position.y, boss.transform.position.z);
            boss.transform.position = Vector3.MoveTowards(boss.transform.position, posTarget, 10 * Time.deltaTime);


        }
        yield return new WaitForSeconds(1f);
        objWarning.SetActive(false);
        // The body drops back to y 0 at whatever x it has reached.
        posFly = new Vector3(bossBody.transform.position.x, 0, bossBody.transform.position.z);
        while (bossBody.transform.position != posFly)
        {
            yield return new WaitForSeconds(Time.deltaTime);
            bossBody.transform.position = Vector3.MoveTowards(bossBody.transform.position, posFly, speedFly * Time.deltaTime);


        }

        particleAttack.Play();
        objDamage.SetActive(true);
        boxCollider.enabled = true;
        // Restarting with a new 5 to 7 s wait makes the attack cycle repeat until Die stops
        // coroutines.
        StartCoroutine(Attack(Random.Range(5f, 7f)));

    }



}
