/*
 * Runs the first boss. It walks toward the player, turns to face them and, within 8 units, stops
 * and raises its attacking head. Bullets come from InitBullet, which HeadBoss1 calls; each call
 * launches a pooled bullet along a computed arc. After two bullets, once the player is 8 units or
 * farther away, the head returns to normal and walking resumes. Disabling the object stops its
 * coroutines and, if the boss died, spawns extra blood.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class BossController : Body
{
    public BossBody bossBody;
    public bool isMove;
    public GameObject target;
    public Transform posInitBlood;
    public Transform posInitBullet;
    private float hpMax;
    private int numberInitBullet;
    public GameObject hpObject;
    public GameObject hpGround;
    public AttackType attackType;
    public BoxCollider2D boxCollider;
    public float firingAngle = 45.0f; // Angle to fire at
    public float gravity = 5f; // Gravity
    void Start()
    {
        Init();
    }
    /// <summary>
    /// This re-enables the collider every time the object is enabled, while Init runs only at
    /// Start.
    /// </summary>
    private void OnEnable()
    {
        boxCollider.enabled = true;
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
        FlipHp();

    }
    void MoveToPlayer()
    {
        if (!isMove)
        {
            return;
        }
        // Translate ignores scale, so the x scale that FlipBody sets (1 when the player is on the
        // left) gives the direction toward the player.
        transform.Translate(Vector3.left * (transform.localScale.x * moveSpeed) * Time.deltaTime);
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
            isLeft = true;
        }
        else
        {
            transform.localScale = new Vector3(-1, 1, 1);
            isLeft = false;
        }

    }
    void FlipHp()
    {
        if (CheckPositionPlayerLeft())
        {
            hpGround.transform.localScale = Vector3.one;


        }
        else
        {
            hpGround.transform.localScale = new Vector3(-1, 1, 1);


        }
    }
    void BossMove()
    {
        isMove = true;
        bossBody.Walk();
    }
    void BossStand()
    {
        isMove = false;
        bossBody.Stand();
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.layer == LayerDefind.BULLET)
        {
            CheckHp(col.gameObject.GetComponent<Bullet>().damage);
            InitBlood();
        }
        // Touching the player stops the boss; it walks again only when CheckDistanceTarget's
        // two-bullet condition is met.
        if (col.gameObject.layer == LayerDefind.PLAYER)
        {
            BossStand();
        }



    }
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.layer == LayerDefind.BULLET)
        {
            CheckHp(col.gameObject.GetComponent<Bullet>().damage);
        }
    }
    void Die()
    {
        boxCollider.enabled = false;
        hpObject.SetActive(false);
        hpGround.SetActive(false);
        bossBody.HeadDie();
        isDie = true;
        GameManager_Controll.Instance.isBoosDie = true;

        BossStand();
        StartCoroutine(InitBloodWhenDie());





    }
    void CheckHp(float damageIn)
    {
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
    void Init()
    {
        boxCollider.enabled = true;
        BossMove();
        target = PlayerController.Instance.gameObject;
        hpMax = hp;
        isAttack = false;
        numberInitBullet = 0;
        hpObject.SetActive(true);
        hpGround.SetActive(true);
    }
    IEnumerator InitBloodWhenDie()
    {
        yield return new WaitForSeconds(2f);

        Singleton<SoundManager>.Instance.PlayClip(SoundType.BossAppear);
        // Blood is scheduled every 0.2 s up to 4.8 s and Hide at 4.8 s; the boss task finishes 2 s
        // after scheduling.
        for (int i = 0; i < 25; i++)
        {
            Invoke(nameof(InitBlood), i / 5f);
            if (i == 24)
            {
                Singleton<SoundManager>.Instance.PlayClip(SoundType.BossDie0);
                Invoke(nameof(Hide), i / 5f);
            }
        }
        yield return new WaitForSeconds(2f);
        TaskManager.instance.taskBoss.FinishTask();
    }
    void Hide()
    {

        GameManager_Controll.Instance.ShowEffectDie(bossBody.transform.position);
        gameObject.SetActive(false);

    }
    void InitAllBlood(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            Invoke(nameof(InitBlood), 0);

        }
    }
    void InitBlood()
    {
        Blood.GetBlood(2, posInitBlood.position);
    }
    void Acttack()
    {
        BossStand();

    }
    float CheckDistanceTarget()
    {
        float distance = Vector3.Distance(target.transform.position, transform.position);
        // Within 8 units, Attack runs every frame, keeping isAttack true and the head's attack
        // flag on.
        if (distance < 8)
        {
            BossStand();
            Attack();
        }
        else
        {
            // Example: the head fires twice, so numberInitBullet reaches 2; once the player is 8
            // or more units away, the counter resets and the boss walks. With fewer than two
            // bullets fired, it keeps standing.
            if (numberInitBullet >= 2)
            {
                bossBody.HeadNormal();
                numberInitBullet = 0;
                isAttack = false;

                BossMove();

            }
        }
        return distance;
    }

    void Attack()
    {
        isAttack = true;
        bossBody.HeadAttack();
    }

    public void InitBullet(float distanceIn)
    {
        // Each call counts one bullet toward the two that CheckDistanceTarget needs before the
        // boss walks again.
        numberInitBullet++;
        StartCoroutine(SimulateProjectile());
    }

    IEnumerator SimulateProjectile()
    {
        yield return new WaitForSeconds(0);
        GameObject bullet = PoolManager.Instance.GetFreeObject(NameObject.BulletBoss1, posInitBullet.transform.position, true);

        // Projectile is a temporary empty object that traces the arc, and the pooled bullet copies
        // its position every frame.
        GameObject Projectile = new GameObject();
        Projectile.transform.position = posInitBullet.position + new Vector3(0f, 0f, 0f);
        float target_Distance = Vector3.Distance(Projectile.transform.position, target.transform.position);

        // "Logic" phía sau hai dòng mã dưới đây nằm ở chỗ: Bạn có thể nhìn ra rằng thời gian bay chỉ là một hàm của vận tốc dọc của đạn pháo
        float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);

        // Splitting the velocity into Horizontal velocity and Vertical velocity
        float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
        float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);
        // Tính toán thời gian bay
        float flightDuration = target_Distance / Vx;
        // Rotate our projectile toward the target
        Quaternion q = Quaternion.LookRotation(target.transform.position - Projectile.transform.position);
        // A Slerp from q to q returns q, so the helper simply looks at the target and its local z
        // axis points at the player.
        Projectile.transform.rotation = Quaternion.Slerp(q, q, 3 * Time.deltaTime);

        // Bắn ra đạn, cho đến khi máy bay chuyến bay
        float elapse_time = 0;

        // Each frame moves the helper up by the current vertical speed Vy minus gravity times
        // elapsed time, and forward by Vx. Example: distance 10, angle 45° and gravity 5 give a
        // velocity term of 50, Vx and Vy of about 5, and a 2 s flight.
        while (elapse_time < flightDuration)
        {
            Projectile.transform.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);
            // z is forced back to 0 so the arc stays on the 2D plane.
            Projectile.transform.position = new Vector3(Projectile.transform.position.x, Projectile.transform.position.y, 0);
            bullet.transform.position = Projectile.transform.position;
            elapse_time += Time.deltaTime;

            yield return null;
        }
        Destroy(Projectile.gameObject);
        // After the flight time, the helper is destroyed and the bullet is handed to physics with
        // a fixed velocity of (-5, -8), whichever way the boss faces.
        bullet.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, -8);

    }
    private void OnDisable()
    {
        // This also stops any bullet arc in flight. If the boss has died, InitAllBlood then spawns
        // 15 blood instances through zero-delay Invokes.
        StopAllCoroutines();
        if (isDie)
        {
            InitAllBlood(15);
        }

    }


}
