using System;
using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// The player: body with legs and the six hands (attack clips as timed actions), roll and death looks,
/// effects and the bullet count shown above the head.
/// </summary>
public static partial class GameScene
{
    static GameObject Player(GameManager_Controll game)
    {
        GameObject go = B.Obj("Player", null, false);
        go.layer = LayerDefind.PLAYER;
        go.transform.position = new Vector3(0, Ground, 0);
        PlayerController player = go.AddComponent<PlayerController>();
        player.myName = "Player";
        player.hp = 100;
        // y is the walking line, not a height: the walk sets the velocity's y to 0 and the roll turns the
        // collider off, so the body does not fall.
        player.rigi = go.AddComponent<Rigidbody2D>();
        player.rigi.gravityScale = 0;
        player.boxCollider = go.AddComponent<BoxCollider2D>();
        player.boxCollider.size = new Vector2(0.6f, 1.6f);
        player.boxCollider.offset = new Vector2(0, 0.8f);
        game.player = player;

        GameObject body = B.Obj("Body", go.transform);
        BodyController bodyController = body.AddComponent<BodyController>();
        bodyController.playerController = player;
        bodyController.leg = Look("Leg", body.transform, 0, 0.4f);
        bodyController.leg.AddComponent<Animator>().defaultState = "Idle";
        bodyController.hand = new[] { HandHammer(body.transform), HandGunCon(body.transform), HandShotGun(body.transform),
            HandAk(body.transform), HandGunIce(body.transform), HandLazer(body.transform) };
        player.bodyController = bodyController;

        player.bodyRotate = Look("BodyRotate", go.transform, 0, 0.5f, false);
        player.bodyDie = Look("BodyDie", go.transform, 0, 0.2f, false);
        player.healthEffect = B.Comp<ParticleSystem>("HealthEffect", go.transform);
        player.healthEffect2 = B.Comp<ParticleSystem>("HealthEffect2", go.transform);
        player.effectChangeWeapon = B.Comp<ParticleSystem>("EffectChangeWeapon", go.transform);
        player.posShowAmountBullet = B.Obj("PosShowAmountBullet", go.transform);
        player.posShowAmountBullet.transform.localPosition = new Vector3(0, 2, 0);

        // The bullet count label follows the head but is its own object, so it does not flip with the body.
        GameObject amount = B.Obj("AmountBullet", null, false);
        B.Text("TxtAmountBullet", amount.transform);
        Look("ImgBullet", amount.transform, -0.4f, 0);
        player.objTextAmountBullet = amount;
        return go;
    }

    static GameObject Look(string name, Transform parent, float x, float y, bool active = true)
    {
        GameObject go = B.Obj(name, parent, active);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.AddComponent<SpriteRenderer>().sprite = B.Sprite(name);
        return go;
    }

    /// <summary>
    /// A hand: its sprite, HandWeapon, the weapon script T and an animator whose default clip runs reset.
    /// </summary>
    static T Hand<T>(Transform body, WeaponPlayer weapon, Action reset) where T : Component
    {
        GameObject go = Look("Hand" + weapon, body, 0, 0.9f, false);
        go.AddComponent<HandWeapon>().weaponPlayer = weapon;
        T hand = go.AddComponent<T>();
        Animator animator = go.AddComponent<Animator>();
        if (reset != null)
            B.Clip(animator, "Idle", B.At(0, reset)).defaultState = "Idle";
        return hand;
    }

    static Transform Muzzle(string name, Transform hand, float x)
    {
        GameObject go = B.Obj(name, hand);
        go.transform.localPosition = new Vector3(x, 0, 0);
        return go.transform;
    }

    /// <summary>
    /// The hammer's hit box is on only for the swing (and its first hit already has the level's damage).
    /// </summary>
    static GameObject HandHammer(Transform body)
    {
        GameObject hitBox = null;
        HandHammer hand = Hand<HandHammer>(body, WeaponPlayer.Hammer, () => hitBox.SetActive(false));
        hitBox = B.Obj("HammerHitBox", hand.transform, false);
        hitBox.layer = LayerDefind.BULLET;
        hitBox.transform.localPosition = new Vector3(0.7f, 0, 0);
        Hammer hammer = hitBox.AddComponent<Hammer>();
        hammer.weaponType = global::Weapon.Hammer;
        WeaponInfo info = DataWeapon.Instance.listWeaponInfo[(int)WeaponPlayer.Hammer];
        hammer.damage = info.listDamage[info.level];
        BoxCollider2D box = hitBox.AddComponent<BoxCollider2D>();
        box.size = new Vector2(1.2f, 1.6f);
        box.isTrigger = true;
        GameObject go = hand.gameObject;
        B.Clip(go.GetComponent<Animator>(), "ACTACK",
            B.At(0.1f, () => { hitBox.SetActive(true); go.SendMessage("PlaySoundWeapon"); }),
            B.At(0.3f, () => hitBox.SetActive(false)));
        return go;
    }

    static GameObject HandGunCon(Transform body)
    {
        HandGunCon hand = Hand<HandGunCon>(body, WeaponPlayer.GunCon, null);
        hand.nameBullet = NameObject.BulletCon;
        hand.amountBullet = 1;
        hand.posInitBullet = Muzzle("PosInitBullet", hand.transform, 0.8f);
        hand.posInitCaseBullet = Muzzle("PosInitCaseBullet", hand.transform, 0.2f);
        return Shots(hand.gameObject, 0.05f);
    }

    static GameObject HandShotGun(Transform body)
    {
        HandShotGun hand = Hand<HandShotGun>(body, WeaponPlayer.Shotgun, null);
        hand.nameBullet = "BulletShotGun";
        hand.amountBullet = 1;
        hand.posInitBullet = Muzzle("PosInitBullet", hand.transform, 0.9f);
        hand.posInitCaseBullet = Muzzle("PosInitCaseBullet", hand.transform, 0.2f);
        return Shots(hand.gameObject, 0.05f);
    }

    /// <summary>
    /// The AK's clip fires a burst of three.
    /// </summary>
    static GameObject HandAk(Transform body)
    {
        HandAk hand = Hand<HandAk>(body, WeaponPlayer.Aka, null);
        hand.nameBullet = "BulletAk";
        hand.amountBullet = 1;
        hand.posInitBullet = Muzzle("PosInitBullet", hand.transform, 1f);
        hand.posInitCaseBullet = Muzzle("PosInitCaseBullet", hand.transform, 0.2f);
        return Shots(hand.gameObject, 0.05f, 0.15f, 0.25f);
    }

    /// <summary>
    /// The attack clip of a gun: an InitBullet event at each time.
    /// </summary>
    static GameObject Shots(GameObject hand, params float[] times)
    {
        ClipAction[] actions = new ClipAction[times.Length];
        for (int i = 0; i < times.Length; i++)
            actions[i] = B.At(times[i], () => hand.SendMessage("InitBullet"));
        B.Clip(hand.GetComponent<Animator>(), "ACTACK", actions);
        return hand;
    }

    /// <summary>
    /// A beam in front of the hand: a trigger on layer Bullet, off until the attack clip switches it on.
    /// </summary>
    static GameObject Beam<T>(string name, Transform hand, global::Weapon weapon) where T : Bullet
    {
        GameObject go = Look(name, hand, 2f, 0, false);
        go.layer = LayerDefind.BULLET;
        go.AddComponent<T>().weaponType = weapon;
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(3f, 0.6f);
        box.isTrigger = true;
        return go;
    }

    /// <summary>
    /// The beam guns' clip: the beam (and the weapon's sound) on, OffIce / OffLazer a second later.
    /// </summary>
    static GameObject Beam(GameObject hand, string off)
    {
        B.Clip(hand.GetComponent<Animator>(), "ACTACK",
            B.At(0.05f, () => { hand.SendMessage("InitBullet"); hand.SendMessage("PlaySoundWeapon"); }),
            B.At(1.05f, () => hand.SendMessage(off)));
        return hand;
    }

    static GameObject HandGunIce(Transform body)
    {
        HandGunIce hand = null;
        hand = Hand<HandGunIce>(body, WeaponPlayer.GunIce, () => hand.OffIce());
        hand.nameBullet = "BulletIce";
        hand.amountBullet = 1;
        hand.objBullet = Beam<BulletIce>("BeamIce", hand.transform, global::Weapon.BulletGunIce);
        return Beam(hand.gameObject, "OffIce");
    }

    static GameObject HandLazer(Transform body)
    {
        HandLazer hand = null;
        hand = Hand<HandLazer>(body, WeaponPlayer.GunLazer, () => hand.OffLazer());
        hand.nameBullet = "BulletLazer";
        hand.amountBullet = 1;
        hand.objBullet = Beam<BulletLazer>("BeamLazer", hand.transform, global::Weapon.BulletGunLazer);
        hand.effectFire = Look("FireLazer", hand.transform, 0.6f, 0, false);
        return Beam(hand.gameObject, "OffLazer");
    }
}
