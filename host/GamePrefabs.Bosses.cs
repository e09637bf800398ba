using UnityEngine;

/// <summary>
/// The Game scene's three bosses.
/// </summary>
public static partial class GamePrefabs
{
    /// <summary>
    /// The bosses as inactive scene roots on the ground at the right end, index = Boss.bossIndex.
    /// </summary>
    public static GameObject[] BuildBosses()
    {
        // The order is the bossIndex lookup: index 0 is Boss1, 1 is Boss2 and 2 is Boss3. The
        // map's missions 3 to 5 set bossIndex = i - 3, so reordering changes which boss each
        // mission brings.
        return new[] { Boss1(), Boss2(), Boss3() };
    }

    /// <summary>
    /// A boss root: stats and its hit box.
    /// </summary>
    static T BossRoot<T>(string name, float hp, float damage, float moveSpeed) where T : Body
    {
        // Built inactive, so the controller's Awake waits until the caller switches the root on,
        // after every field below is set.
        GameObject root = Build.Obj(name, null, false);
        root.layer = LayerDefind.ZOMBIE;
        // x = 12 is the right end; y = Ground stands the boss on the ground.
        root.transform.position = new Vector3(12, Ground, 0);
        Box(root, 2f, 3f, 1.5f, true);
        Body(root, false);
        T boss = root.AddComponent<T>();
        boss.myName = name;
        boss.hp = hp;
        boss.damage = damage;
        boss.moveSpeed = moveSpeed;
        return boss;
    }

    static Transform Mark(string name, Transform parent, float x, float y)
    {
        // An empty child at a local offset, used as a spawn point.
        Transform mark = Build.Obj(name, parent).transform;
        mark.localPosition = new Vector3(x, y, 0);
        return mark;
    }

    /// <summary>
    /// Walks to the player and, within 8 units, lobs shells: its head's attack clip sends InitBullet each loop.
    /// </summary>
    static GameObject Boss1()
    {
        BossController boss = BossRoot<BossController>("Boss1", 300, 10, 1f);
        boss.posInitBlood = Mark("PosInitBlood", boss.transform, 0, 2);
        boss.hpGround = HpBar(boss.transform, 3.4f, 1f, out boss.hpObject);
        boss.boxCollider = boss.GetComponent<BoxCollider2D>();
        GameObject body = Build.Obj("Body", boss.transform);
        BossBody bossBody = body.AddComponent<BossBody>();
        GameObject head = Part("Head", body.transform, 0, 2.5f);
        head.AddComponent<HeadBoss1>().bossController = boss;
        Animator aniHead = head.AddComponent<Animator>();
        // At 0.8 s the head gets InitBullet. At 2 s the clip restarts itself while the Attack bool
        // is still set, so one shell leaves every 2 s until the bool is cleared.
        Build.Clip(aniHead, Config.AniAttack,
            Build.At(0.8f, () => head.SendMessage("InitBullet")),
            Build.At(2f, () => { if (aniHead.GetBool(Config.AniAttack)) aniHead.Play(Config.AniAttack); }));
        bossBody.aniHead = aniHead;
        bossBody.aniLeg = Part("Leg", body.transform, 0, 0.7f).AddComponent<Animator>();
        bossBody.aniHandLeft = Part("HandLeft", body.transform, -0.6f, 1.7f).AddComponent<Animator>();
        bossBody.aniHandRight = Part("HandRight", body.transform, 0.6f, 1.7f).AddComponent<Animator>();
        boss.bossBody = bossBody;
        // A child of the head, so shells leave from wherever the head's animation has moved it.
        boss.posInitBullet = Mark("PosInitBullet", head.transform, -0.5f, 0.3f);
        return boss.gameObject;
    }

    /// <summary>
    /// Walks to the player and, within 3 units, swings: the clip turns its hit box on, sends Shake, then FinishAttack.
    /// </summary>
    static GameObject Boss2()
    {
        Boss2Controller boss = BossRoot<Boss2Controller>("Boss2", 300, 15, 1.5f);
        boss.posInitBlood = Mark("PosInitBlood", boss.transform, 0, 2);
        boss.hpGround = HpBar(boss.transform, 3.4f, 1f, out boss.hpObject);
        boss.boxCollider = boss.GetComponent<BoxCollider2D>();
        GameObject body = Part("Body", boss.transform, 0, 1.5f);
        Boss2Body boss2Body = body.AddComponent<Boss2Body>();
        boss2Body.boss2Controller = boss;
        boss2Body.legWalk = Part("LegWalk", body.transform, 0, -0.8f);
        boss2Body.legStand = Part("LegStand", body.transform, 0, -0.8f, false);
        boss2Body.effect = Build.Obj("Effect", body.transform).AddComponent<ParticleSystem>();
        // Off until the swing: the clip turns it on at 0.4 s and off at 0.7 s, so it can hurt only
        // in that 0.3 s window.
        GameObject hit = Build.Obj("HitBox", body.transform, false);
        hit.layer = LayerDefind.BULLET_ENEMY;
        hit.transform.localPosition = new Vector3(-1.6f, -0.5f, 0);
        Box(hit, 2.4f, 1.5f, 0, true);
        // The damage is copied now, so changing boss.damage later leaves the hit box at 15.
        hit.AddComponent<BulletBoss2>().damage = boss.damage;
        boss2Body.aniBody = body.AddComponent<Animator>();
        Build.Clip(boss2Body.aniBody, "Attack",
            Build.At(0.4f, () => hit.SetActive(true)),
            Build.At(0.5f, () => body.SendMessage("Shake")),
            Build.At(0.7f, () => hit.SetActive(false)),
            Build.At(1.2f, () => body.SendMessage("FinishAttack")));
        boss.boss2Body = boss2Body;
        // Unlike Boss1, bossBody here holds the body object, not a BossBody component.
        boss.bossBody = body;
        return boss.gameObject;
    }

    /// <summary>
    /// Flies up, follows the player under a warning, drops and hits on landing (its body lands at y = 0).
    /// </summary>
    static GameObject Boss3()
    {
        // With moveSpeed 0 this boss does not walk; it moves only by flying at speedFly.
        Boss3Controller boss = BossRoot<Boss3Controller>("Boss3", 300, 20, 0f);
        boss.posInitBlood = Mark("PosInitBlood", boss.transform, 0, 2);
        boss.hpGround = HpBar(boss.transform, 3.4f, 1f, out boss.hpObject);
        boss.boxCollider = boss.GetComponent<BoxCollider2D>();
        boss.boss = boss.gameObject;
        boss.speedFly = 6f;
        // Local y = -Ground cancels the root's y = Ground, so the body sits at world y = 0.
        boss.bossBody = Part("Body", boss.transform, 0, -Ground);
        boss.shadow = Part("Shadow", boss.transform);
        boss.objWarning = Part("Warning", boss.transform, 0, 0, false);
        boss.effectAttack = Part("EffectAttack", boss.transform, 0, 0, false);
        boss.particleAttack = Build.Obj("ParticleAttack", boss.transform).AddComponent<ParticleSystem>();
        GameObject hit = Build.Obj("ObjDamage", boss.transform, false);
        hit.layer = LayerDefind.BULLET_ENEMY;
        Box(hit, 3f, 1f, 0.6f, true);
        hit.AddComponent<BulletBoss2>();
        Live(hit, 0.3f);
        boss.objDamage = hit;
        return boss.gameObject;
    }
}
