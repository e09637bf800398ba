using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Game scene's prefabs, as the editor's prefab files would hold them: the pooled enemies, bullets,
/// items, effects, boxes and gas (BuildPools), and the three bosses (GamePrefabs.Bosses.cs).
/// </summary>
public static partial class GamePrefabs
{
    /// <summary>
    /// The ground line: roots of enemies, boxes and bosses stand on it.
    /// </summary>
    const float Ground = -1.04f;

    static Transform s_Holder;
    static List<TypePool> s_Pools;

    /// <summary>
    /// An inactive root "PoolManager" holding the pool of every name the scripts ask for, and the enemies'
    /// stats (DataObject). Activate it before the objects that use the pool.
    /// </summary>
    public static PoolManager BuildPools()
    {
        GameObject root = Build.Obj("PoolManager", null, false);
        root.AddComponent<DataObject>().obj = new PropertiesObject
        {
            bodyObject = new[]
            {
                Stats("Zombie1", 60, 5, 1.2f, 1.5f, 10, 5, 20),
                Stats("Zombie2", 80, 6, 1.5f, 1.5f, 15, 8, 25),
                Stats("Zombie3", 100, 8, 1f, 1.5f, 20, 10, 30),
                Stats("Dog", 40, 4, 2.5f, 0.5f, 10, 5, 15),
            }
        };
        PoolManager pool = root.AddComponent<PoolManager>();
        s_Holder = Build.PrefabHolder("PoolPrefabs");
        s_Pools = new List<TypePool>();

        Pool("Enemy", Zombie("Zombie1", TypeZombie.ZombieNormal), 5);
        Pool("Enemy", Zombie("Zombie2", TypeZombie.ZombiePolice), 5);
        Pool("Enemy", Zombie("Zombie3", TypeZombie.ZombieCook), 5);
        Pool("Enemy", Dog(), 4);

        Pool("Bullet", Bullet<BulletCon>(NameObject.BulletCon, Weapon.BulletCon, 15f), 8);
        Pool("Bullet", Bullet<BulletCon>("BulletAk", Weapon.BulletAka, 18f), 10);
        Pool("Bullet", ShotGunBullet(), 4);
        Pool("Bullet", CaseBullet(NameObject.CaseBulletAk), 6);
        Pool("Bullet", CaseBullet(NameObject.CaseBulletShotGun), 4);
        Pool("Bullet", CaseBullet(NameObject.CaseBulletGunCon), 6);
        Pool("Bullet", BulletBoss1(), 3);
        Pool("Bullet", EffectBulletBoss1(), 3);
        Pool("Bullet", Rocket(), 2);

        string[] bloods = { NameObject.Blood1, NameObject.Blood2, NameObject.Blood3, NameObject.Blood4, NameObject.Blood5, NameObject.Blood6 };
        foreach (string name in bloods)
            Pool("Blood", Blood(name), 6);

        Pool("Item", Coin(NameObject.Coin, 10, 50), 10);
        Pool("Item", Coin(NameObject.BigCoin, 50, 10), 3);
        Pool("Item", Coin(NameObject.Gem, 20, 0), 2);
        Pool("Item", Ammo(NameObject.SmallAmmor, 30, 25), 4);
        Pool("Item", Ammo(NameObject.BigAmmor, 60, 15), 3);

        Pool("Effect", Effect(NameObject.EffectDieNormal, 1f), 4);
        Pool("Effect", Effect(NameObject.EffectDieFire, 1f), 3);
        Pool("Effect", HurtEffect(), 6);
        Pool("Effect", BlockIce(), 6);
        Pool("Effect", TextCoin(), 4);
        Pool("Effect", Point(), 4);
        Pool("Effect", Explosion(), 3);
        Pool("Prop", Box(NameObject.Box, BoxType.Box), 3);
        Pool("Prop", Box(NameObject.Gas, BoxType.Gas), 3);

        pool.listTypePool = s_Pools.ToArray();
        return pool;
    }

    static DataEnemy Stats(string name, float hp, float damage, float moveSpeed, float attackSpeed, int score, int coin, float experience)
    {
        return new DataEnemy
        {
            myName = name, level = 0, hp = new[] { hp }, damage = new[] { damage }, moveSpeed = moveSpeed,
            attackSpeed = attackSpeed, score = score, coin = coin, experience = experience
        };
    }

    static void Pool(string type, GameObject prefab, int total)
    {
        TypePool pool = s_Pools.Find(p => p.Name == type);
        if (pool == null)
        {
            pool = new TypePool { Name = type, ListObject = new PrefabParticles[0] };
            s_Pools.Add(pool);
        }
        List<PrefabParticles> list = new List<PrefabParticles>(pool.ListObject);
        list.Add(new PrefabParticles { Name = prefab.name, Total = total, Prefab = prefab });
        pool.ListObject = list.ToArray();
    }

    /// <summary>
    /// An inactive prefab root (so the pool's copies wait inactive) on a layer, with a sprite.
    /// </summary>
    static GameObject Prefab(string name, int layer = 0, float y = 0)
    {
        GameObject go = Build.Obj(name, s_Holder, false);
        go.layer = layer;
        go.transform.localPosition = new Vector3(0, y, 0);
        go.AddComponent<SpriteRenderer>().sprite = Build.Sprite(name);
        return go;
    }

    /// <summary>
    /// A child object with a sprite.
    /// </summary>
    static GameObject Part(string name, Transform parent, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = Build.Obj(name, parent, active);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.AddComponent<SpriteRenderer>().sprite = Build.Sprite(name);
        return go;
    }

    static Rigidbody2D Body(GameObject go, bool dynamic, float gravity = 1)
    {
        Rigidbody2D rigi = go.AddComponent<Rigidbody2D>();
        rigi.bodyType = dynamic ? RigidbodyType2D.Dynamic : RigidbodyType2D.Kinematic;
        rigi.gravityScale = dynamic ? gravity : 0;
        return rigi;
    }

    static BoxCollider2D Box(GameObject go, float width, float height, float offsetY, bool trigger)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.offset = new Vector2(0, offsetY);
        box.isTrigger = trigger;
        return box;
    }

    static void Live(GameObject go, float time, bool hideOverCamera = false)
    {
        TimeToLive live = go.AddComponent<TimeToLive>();
        live.timeLive = time;
        live.hideOverCamera = hideOverCamera;
    }

    /// <summary>
    /// The hp bar over an enemy: a ground with the bar inside, whose x scale shows hp / hpMax.
    /// </summary>
    static GameObject HpBar(Transform parent, float y, float scale, out GameObject hp)
    {
        GameObject ground = Part("GroundHp", parent, 0, y);
        ground.transform.localScale = Vector3.one * scale;
        hp = Part("Hp", ground.transform);
        return ground;
    }

    /// <summary>
    /// The four death looks, in TypeDie order (Normal, Fire, Electric, Ice). Each clip ends with the animation
    /// event HideObject.Hide, which puts the dead enemy back into the pool.
    /// </summary>
    static GameObject[] DieLooks(GameObject root, string name, TypeZombie typeZombie)
    {
        GameObject[] looks = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject look = Part(name + "Die" + (TypeDie)i, root.transform, 0, 0, false);
            ZombieDie die = look.AddComponent<ZombieDie>();
            die.myName = name;
            die.typeZombie = typeZombie;
            die.typeDie = (TypeDie)i;
            look.AddComponent<HideObject>().obj = root;
            Build.Clip(look.AddComponent<Animator>(), "Die", Build.At(1.2f, () => look.SendMessage("Hide"))).defaultState = "Die";
            looks[i] = look;
        }
        return looks;
    }

    static GameObject Zombie(string name, TypeZombie typeZombie)
    {
        GameObject root = Prefab(name, LayerDefind.ZOMBIE, Ground);
        Box(root, 1.6f, 1.8f, 0.9f, true);
        ZombieController zombie = root.AddComponent<ZombieController>();
        zombie.myName = name;
        zombie.rigi = Body(root, false);

        GameObject body = Build.Obj("Body", root.transform);
        BodyEnemy bodyEnemy = body.AddComponent<BodyEnemy>();
        bodyEnemy.aniHandLeft = Part("HandLeft", body.transform, -0.3f, 1.1f).AddComponent<Animator>();
        bodyEnemy.aniHandRight = Part("HandRight", body.transform, 0.3f, 1.1f).AddComponent<Animator>();
        bodyEnemy.legStand = Part("LegStand", body.transform, 0, 0.4f);
        bodyEnemy.legWalk = Part("LegWalk", body.transform, 0, 0.4f, false);
        bodyEnemy.headAttack = Part("HeadAttack", body.transform, 0, 1.6f, false);
        bodyEnemy.headNone = Part("HeadNone", body.transform, 0, 1.6f);
        zombie.bodyEnemy = bodyEnemy;

        zombie.posInitHurt = Mark("PosInitHurt", root.transform, 0, 1.2f);
        zombie.groundHp = HpBar(root.transform, 2.1f, 0.6f, out zombie.objHp);
        zombie.listEnemyDie = DieLooks(root, name, typeZombie);
        return root;
    }

    static GameObject Dog()
    {
        GameObject root = Prefab(NameObject.Dog, LayerDefind.ZOMBIE, Ground);
        Box(root, 1.4f, 0.9f, 0.45f, true);
        DogController dog = root.AddComponent<DogController>();
        dog.myName = NameObject.Dog;
        dog.rigi = Body(root, false);

        GameObject body = Part("Body", root.transform, 0, 0.45f);
        DogBody dogBody = body.AddComponent<DogBody>();
        dogBody.aniBody = body.AddComponent<Animator>();
        dog.dogBody = dogBody;

        dog.groundHp = HpBar(root.transform, 1.2f, 0.6f, out dog.hpObj);
        dog.listEnemyDie = DieLooks(root, NameObject.Dog, TypeZombie.ZombieNormal);
        return root;
    }

    /// <summary>
    /// A gun bullet: flies along its own right, ends on its first trigger contact or off screen.
    /// </summary>
    static GameObject Bullet<T>(string name, Weapon weapon, float speed) where T : Bullet
    {
        GameObject go = Prefab(name, LayerDefind.BULLET);
        Box(go, 0.3f, 0.15f, 0, true);
        Body(go, false);
        T bullet = go.AddComponent<T>();
        bullet.weaponType = weapon;
        bullet.speed = speed;
        Live(go, 1.5f, true);
        return go;
    }

    /// <summary>
    /// The shotgun's blast: a short-lived wide hit box in front of the muzzle that stays through its targets.
    /// </summary>
    static GameObject ShotGunBullet()
    {
        GameObject go = Prefab("BulletShotGun", LayerDefind.BULLET);
        BulletShotGun bullet = go.AddComponent<BulletShotGun>();
        bullet.boxCol = Box(go, 3f, 1.2f, 0, true);
        bullet.boxCol.offset = new Vector2(1.5f, 0);
        bullet.weaponType = Weapon.BulletShotGun;
        Body(go, false);
        Live(go, 0.1f);
        return go;
    }

    static GameObject CaseBullet(string name)
    {
        GameObject go = Prefab(name);
        Box(go, 0.1f, 0.06f, 0, false);
        Body(go, true);
        go.AddComponent<CaseBullet>();
        Live(go, 1.5f);
        return go;
    }

    /// <summary>
    /// Boss 1's shell: flown by BossController, it lands on the ground and leaves EffectBulletBoss1.
    /// </summary>
    static GameObject BulletBoss1()
    {
        GameObject go = Prefab(NameObject.BulletBoss1, LayerDefind.BULLET_ENEMY);
        Box(go, 0.4f, 0.4f, 0, true);
        Body(go, true, 0);
        go.AddComponent<BulletBoss1>().speedRotate = 1f;
        return go;
    }

    /// <summary>
    /// The shell's blast on the ground line (it keeps its own y): hurts the player it touches.
    /// </summary>
    static GameObject EffectBulletBoss1()
    {
        GameObject go = Prefab(NameObject.EffectBulletBoss1, LayerDefind.BULLET_ENEMY, Ground);
        Box(go, 1.5f, 1.2f, 0.6f, true);
        Body(go, false);
        go.AddComponent<BulletEffectBoss1>().damage = 10;
        go.AddComponent<ParticleSystem>();
        Live(go, 0.8f);
        return go;
    }

    /// <summary>
    /// The helicopter's rocket: turned upside down, so flying along its up falls to the ground.
    /// </summary>
    static GameObject Rocket()
    {
        GameObject go = Prefab(NameObject.RocketHelicopter, LayerDefind.ROCKETHELICOPTER);
        go.transform.localEulerAngles = new Vector3(0, 0, 180);
        Box(go, 0.2f, 0.6f, 0, true);
        Body(go, false);
        go.AddComponent<RocketHelicopter>();
        return go;
    }

    /// <summary>
    /// A drop of blood: flies, spins, lands as a splat; its clip ends with the animation event Blood.Hide.
    /// </summary>
    static GameObject Blood(string name)
    {
        GameObject go = Prefab(name);
        Blood blood = go.AddComponent<Blood>();
        blood.spriteRender = go.GetComponent<SpriteRenderer>();
        blood.listSpr = new[] { Build.Sprite(name), Build.Sprite(name + "Splat") };
        blood.rigi = Body(go, true);
        blood.circleCollider = go.AddComponent<CircleCollider2D>();
        blood.circleCollider.radius = 0.05f;
        Build.Clip(go.AddComponent<Animator>(), "Blood", Build.At(2f, () => go.SendMessage("Hide"))).defaultState = "Blood";
        return go;
    }

    static GameObject Coin(string name, int coin, int ratio)
    {
        GameObject go = Prefab(name, LayerDefind.COIN);
        go.AddComponent<CircleCollider2D>().radius = 0.15f;
        Body(go, true);
        Coin item = go.AddComponent<Coin>();
        item.nameItem = name;
        item.ratio = ratio;
        item.coin = coin;
        return go;
    }

    static GameObject Ammo(string name, int amount, int ratio)
    {
        GameObject go = Prefab(name, LayerDefind.BOX_AMMOR);
        Box(go, 0.4f, 0.3f, 0, false);
        Body(go, true);
        Ammor item = go.AddComponent<Ammor>();
        item.nameItem = name;
        item.ratio = ratio;
        item.amountAmmor = amount;
        return go;
    }

    static GameObject Effect(string name, float time)
    {
        GameObject go = Prefab(name);
        go.AddComponent<ParticleSystem>();
        Live(go, time);
        return go;
    }

    static GameObject HurtEffect()
    {
        GameObject go = Prefab(NameObject.Hurt);
        Hurt hurt = go.AddComponent<Hurt>();
        hurt.spriteRender = go.GetComponent<SpriteRenderer>();
        hurt.hurt = new[] { Build.Sprite("Hurt0"), Build.Sprite("Hurt1"), Build.Sprite("Hurt2") };
        Live(go, 0.3f);
        return go;
    }

    static GameObject BlockIce()
    {
        GameObject go = Prefab(NameObject.BlockIce);
        Box(go, 0.3f, 0.3f, 0, false);
        Body(go, true);
        Live(go, 2f);
        return go;
    }

    static GameObject TextCoin()
    {
        GameObject go = Build.Obj(NameObject.TextCoin, s_Holder, false);
        TextCoin text = go.AddComponent<TextCoin>();
        text.txtCoin = Build.Text("TxtCoin", go.transform);
        text.ani = go.AddComponent<Animator>();
        Live(go, 1f);
        return go;
    }

    /// <summary>
    /// A kill point that flies to the kill task panel (PointControl switches its sprite and animator on).
    /// </summary>
    static GameObject Point()
    {
        GameObject go = Prefab(NameObject.Point);
        go.AddComponent<Animator>();
        PointControl point = go.AddComponent<PointControl>();
        point.speed = 10f;
        point.effect = Build.Obj("Effect", go.transform).AddComponent<ParticleSystem>();
        return go;
    }

    /// <summary>
    /// Gas and rocket explosion: tagged "Explosion", its damage collider is live for its first second.
    /// </summary>
    static GameObject Explosion()
    {
        GameObject go = Prefab(NameObject.Explosion);
        go.tag = LayerDefind.TAG_EXPLOSION;
        Explosion explosion = go.AddComponent<Explosion>();
        explosion.damage = 100;
        explosion.boxCollider = Box(go, 3f, 3f, 0.5f, true);
        Body(go, false);
        go.AddComponent<ParticleSystem>();
        Live(go, 1.5f);
        return go;
    }

    /// <summary>
    /// A wooden box (breaks into an item) or a gas can (explodes); only the hammer hurts them. On the Zombie
    /// layer: the player's bullets stop on it, pickups and enemies pass it.
    /// </summary>
    static GameObject Box(string name, BoxType type)
    {
        GameObject go = Build.Obj(name, s_Holder, false);
        go.layer = LayerDefind.ZOMBIE;
        Box box = go.AddComponent<Box>();
        box.boxType = type;
        box.hpMax = 30;
        box.boxCollider = Box(go, 0.8f, 0.8f, 0.4f, true);
        Body(go, false);
        box.sprite = Part("Sprite", go.transform, 0, 0.4f);
        box.Effect = Build.Obj("Effect", go.transform).AddComponent<ParticleSystem>();
        box.groundHp = HpBar(go.transform, 1f, 0.6f, out box.objHp);
        return go;
    }
}
