/*
 * Runs the second boss. Each frame it walks toward the player, turns to face them and, once the
 * previous attack has finished, picks between attacking and walking by distance. isFinishAttack
 * gates both the distance check and the flip: Attack clears it and Boss2Body.FinishAttack sets it
 * back, so the boss keeps its facing through a swing. Bullet hits lower hp and shrink the HP bar.
 * At zero the boss disables its collider, flags the game's boss as dead and runs a timed death
 * sequence before finishing the boss task.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss2Controller : Body
{
    public GameObject target;
    public GameObject bossBody;
    public bool isMove;
    public Transform posInitBlood;
    public GameObject hpObject;
    public GameObject hpGround;
    public Boss2Body boss2Body;
    public BoxCollider2D boxCollider;
    public bool isFinishAttack;
    private float hpMax;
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
        MoveToPlayer();
        FlipBody();
        CheckDistanceTarget();


    }
    void CheckDistanceTarget()
    {
        
        if(!isFinishAttack){
            return;
        }
        float distance = Vector2.Distance(target.transform.position, transform.position);
        // Closer than 3 units the boss stops and swings; at 3 units or farther it clears isAttack
        // and walks again.
        if (distance < 3.0f)
        {
            BossStand();
            Attack();
        }
        else
        {
            isAttack = false;
            BossMove();
        }
    }
    void Attack()
    {
        boss2Body.Attack();
        isFinishAttack=false;
    }
    void BossMove()
    {
        isMove = true;
        boss2Body.Walk();
    }
    void BossStand()
    {
        isMove = false;
        boss2Body.Stand();
    }
    void Init()
    {
        boxCollider.enabled = true;
        target = PlayerController.Instance.gameObject;
        isMove = true;
        // hpMax keeps the starting hp for the HP bar; for example hp 200 after 50 damage gives a
        // bar scale of 0.75.
        hpMax = hp;
        isFinishAttack=true;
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
        if(!isFinishAttack){
            return;
        }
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

    void MoveToPlayer()
    {
        if (!isMove)
        {
            return;
        }
        // The direction is picked explicitly here rather than taken from the flipped scale, so
        // movement follows the player even while FlipBody is held off during an attack.
        if (CheckPositionPlayerLeft())
        {
            transform.Translate(Vector3.left * (moveSpeed) * Time.deltaTime);

        }
        else
        {
            transform.Translate(Vector3.right * (moveSpeed) * Time.deltaTime);

        }


    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.layer == LayerDefind.BULLET)
        {
            CheckHp(col.gameObject.GetComponent<Bullet>().damage);
            InitBlood();

        }


    }
    /// <summary>
    /// The bullet's damage is applied again on every physics step it stays overlapped, on top of
    /// the enter hit; blood spawns only on enter.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.layer == LayerDefind.BULLET)
        {
            CheckHp(col.gameObject.GetComponent<Bullet>().damage);
        }
    }
    void CheckHp(float damageIn)
    {
        // The isDie guard ensures that hits arriving after death neither lower hp nor call Die a
        // second time.
        if (hp <= 0 || isDie)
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
        boxCollider.enabled = false;
        hpObject.SetActive(false);
        hpGround.SetActive(false);
        isDie = true;
        isMove = false;
        GameManager_Controll.Instance.isBoosDie = true;

        BossStand();
        Singleton<SoundManager>.Instance.PlayClip(SoundType.BossAppear);

        StartCoroutine(InitBloodWhenDie());

    }
    IEnumerator InitBloodWhenDie()
    {
        yield return new WaitForSeconds(2f);

        Singleton<SoundManager>.Instance.PlayClip(SoundType.BossAppear);

        // Each of the 25 iterations schedules one InitBlood at i/5 seconds, so blood appears every
        // 0.2 s from 0 to 4.8 s. At i == 24 the death clip plays right away, and Hide is scheduled
        // for 4.8 s.
        for (int i = 0; i < 25; i++)
        {
            Invoke(nameof(InitBlood), i / 5f);
            if (i == 24)
            {
                Singleton<SoundManager>.Instance.PlayClip(SoundType.BossDie0);
                Invoke(nameof(Hide), i / 5f);
            }
        }
        // The boss task is finished 2 s after the blood is scheduled, which is before Hide runs at
        // 4.8 s.
        yield return new WaitForSeconds(2f);
        TaskManager.instance.taskBoss.FinishTask();
    }
    void Hide()
    {
        GameManager_Controll.Instance.ShowEffectDie(bossBody.transform.position);
        gameObject.SetActive(false);

    }
}
