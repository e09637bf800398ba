using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Xunit;

/// <summary>
/// A mission from the menu, weapons, roll, zombies, dogs, pickups, boosts, boxes and gas, and the
/// rules they rest on, played through the Game scene.
/// </summary>
public class GamePlayTests : Play
{

    /// <summary>
    /// Saved weapons, as the menu's equip leaves them: these guns unlocked and in slots 0.. at a level.
    /// </summary>
    static void Equip(int level, params WeaponPlayer[] guns)
    {
        DataWeapon data = DataWeapon.Instance;
        ObjectJsonSave save = JsonUtility.FromJson<ObjectJsonSave>(JsonUtility.ToJson(
            new ObjectJsonSave { listWeaponInfo = data.listWeaponInfo, listDataBoostItem = data.listDataBoostItem }));
        foreach (WeaponInfo w in save.listWeaponInfo)
            w.isChose = false;
        for (int i = 0; i < guns.Length; i++)
        {
            WeaponInfo w = save.listWeaponInfo[(int)guns[i]];
            w.isLock = false;
            w.level = level;
            w.isChose = true;
            w.indexBoxChose = i;
        }
        PlayerPrefs.SetString(Config.JsonWeapon, JsonUtility.ToJson(save));
    }

    static float X(string name)
    {
        return Find(name).transform.position.x;
    }

    static float Fill(string name)
    {
        return Find(name).GetComponent<Image>().fillAmount;
    }

    static string Ammo()
    {
        return TextOf("TxtAmountBullet");
    }

    static bool Sounded(string clip)
    {
        return Run("show SoundManager").Contains("sound:" + clip);
    }

    /// <summary>
    /// Runs frames until done holds (at most max frames) and asserts that it did.
    /// </summary>
    static void Until(Func<bool> done, int max = 1500)
    {
        for (int i = 0; i < max && !done(); i++)
            Run("frames 1");
        Assert.True(done());
    }

    /// <summary>
    /// Waits for an enemy within reach of the player's gun, turns to it and fires until it dies.
    /// </summary>
    static void KillNext()
    {
        Until(() => Alive().Count > 0 && Math.Abs(Alive()[0].transform.position.x - X("Player")) < 4);
        GameObject enemy = Alive()[0];
        Run(enemy.transform.position.x < X("Player") ? "press A" : "press D");
        for (int i = 0; i < 60 && !enemy.GetComponent<Body>().isDie; i++)
            Run("press J", "frames 6");
        Assert.True(enemy.GetComponent<Body>().isDie);
    }

    /// <summary>
    /// Walks until the player's x passes x (from either side).
    /// </summary>
    static void WalkTo(float x)
    {
        string key = x > X("Player") ? "D" : "A";
        float sign = Math.Sign(x - X("Player"));
        Run("hold " + key);
        Until(() => (x - X("Player")) * sign <= 0);
        Run("release " + key, "frames 1");
    }

    // ---- A mission from the menu: the briefing stops time, then walking and the camera.
    [Fact]
    public void MissionFromMenu_BriefingStopsTime_ThenPlayerWalksAndCameraFollows()
    {
        ToMenu();
        Run("click Mission0", "click ButtonPlayMission", "frames 70");
        Assert.Equal("You must to kill all the zombies to complete the mission, Let's move!", TextOf("TxtDescription"));
        Assert.Equal("4  Zombies", TextOf("TxtZombieAmount"));
        Assert.Equal(0f, Time.timeScale);
        Run("hold D", "frames 20", "release D", "frames 1");
        Assert.Equal(0f, X("Player"));

        Run("click ButtonIntroOk", "frames 30", "click ButtonTutorialDone");
        Assert.False(Shown("PanelIntroTask"));
        Assert.Equal(1f, Time.timeScale);
        float sky = X("BgSky"), street = X("BgStreet");
        Run("hold D", "frames 50", "release D", "frames 10");
        Assert.InRange(X("Player"), 1.9f, 2.1f);
        Assert.Equal(X("Player"), X("MainCamera"), 2);
        // The background layers scroll with the walk, the far one fastest.
        Assert.True(X("BgSky") - sky > X("BgStreet") - street && X("BgStreet") > street);
        Run("hold A", "frames 200", "release A", "frames 10");
        Assert.Equal(-1f, Find("Player").transform.localScale.x);
        Assert.InRange(X("Player"), -6.1f, -5.9f);
        // The camera stops at its left limit, and stays there when a gas explodes and shakes the view.
        Assert.InRange(X("MainCamera"), -3.6f, -3.5f);
        GameObject gas = All(go => go.name == "Gas")[0];
        gas.transform.position = new Vector3(X("Player") - 0.7f, gas.transform.position.y, 0);
        Run("click ButtonHammer", "press J", "frames 20", "press J", "frames 30");
        Assert.True(Shown("Explosion"));
        Assert.InRange(X("MainCamera"), -3.6f, -3.5f);
    }

    // ---- Each weapon attacks (the guns equipped through saved data) and spends its ammo.
    [Fact]
    public void EachWeapon_Attacks_AndSpendsItsAmmo()
    {
        Equip(1, WeaponPlayer.Shotgun, WeaponPlayer.Aka, WeaponPlayer.GunIce, WeaponPlayer.GunLazer);
        ToMission(0);
        // The first slot's gun is in hand.
        Assert.True(Shown("HandShotgun"));
        Run("press J", "frames 3");
        Assert.True(Shown("BulletShotGun"));
        Assert.Equal("19", Ammo());

        Run("click WeaponSlotAka", "press J", "frames 15");
        Assert.True(Shown("BulletAk"));
        Assert.Equal("87", Ammo());

        Run("click WeaponSlotGunIce", "press J", "frames 10");
        Assert.True(Shown("BeamIce"));
        Run("frames 60");
        Assert.False(Shown("BeamIce"));
        Assert.Equal("19", Ammo());

        Run("click WeaponSlotGunLazer", "press J", "frames 10");
        Assert.True(Shown("BeamLazer"));
        Assert.True(Shown("FireLazer"));
        Run("frames 60");
        Assert.False(Shown("BeamLazer"));
        Assert.Equal("19", Ammo());
        Assert.Equal("19", TextOf("TxtWeaponBullet"));

        Run("click ButtonHammer", "press J", "frames 6");
        Assert.True(Shown("HandHammer"));
        Assert.True(Shown("HammerHitBox"));
        Assert.True(Sounded("Hammer"));
        Run("frames 15");
        Assert.False(Shown("HammerHitBox"));
    }

    // ---- Running out of ammo: a gun stops firing at 0; a beam switches itself off when its
    // ammo ends, before its clip does.
    [Fact]
    public void OutOfAmmo_GunDoesNotFire_BeamStopsItself()
    {
        Equip(1, WeaponPlayer.GunCon, WeaponPlayer.GunIce);
        ToMission(0);
        for (int i = 0; i < 60; i++)
            Run("press J", "frames 3");
        Assert.Equal("0", Ammo());
        Run("frames 100", "press J", "frames 5");
        Assert.Equal("0", Ammo());
        Assert.False(Shown("BulletCon"));
        Assert.True(Sounded("NotEnoughBullet"));

        // 30 ice ammo: two full beams (1 + 10 ticks each), then the third runs dry before its clip ends.
        Run("click WeaponSlotGunIce", "press J", "frames 55", "press J", "frames 55");
        Assert.Equal("8", Ammo());
        Run("press J", "frames 46");
        Assert.Equal("0", Ammo());
        Assert.False(Shown("BeamIce"));
    }

    // ---- The dodge roll (body hidden, about 3.2 units on) and its two-second cooldown.
    [Fact]
    public void DodgeRoll_MovesThePlayer_ThenWaitsForItsCooldown()
    {
        ToMission(0);
        Run("click ButtonRotate", "frames 1");
        Assert.True(Shown("BodyRotate"));
        Assert.False(Shown("Body"));
        Assert.True(Fill("ButtonRotate") < 0.05f);
        Run("frames 25");
        Assert.False(Shown("BodyRotate"));
        Assert.True(Shown("Body"));
        Assert.InRange(X("Player"), 3.1f, 3.3f);

        Run("click ButtonRotate", "frames 25");
        Assert.InRange(X("Player"), 3.1f, 3.3f);
        Assert.True(Sounded("NotEnoughBullet"));
        Run("frames 50");
        Assert.Equal(1f, Fill("ButtonRotate"));
        Run("press A", "frames 1", "click ButtonRotate", "frames 25");
        Assert.InRange(X("Player"), -0.1f, 0.1f);
    }

    // ---- A zombie spawns, walks in and bites, dies to the gun: score, experience, kill task, drop.
    [Fact]
    public void Zombie_SpawnsAndBites_DiesForScoreExperienceAndADrop()
    {
        ToMission(0);
        Until(() => Alive().Count == 1);
        GameObject zombie = Alive()[0];
        float spawnX = zombie.transform.position.x;
        Assert.True(spawnX == -9 || spawnX == 26);
        Until(() => Fill("HpBar") < 1);
        Assert.True(Shown("BloodOverlay"));
        float hp = Fill("HpBar");
        Assert.InRange(Math.Abs(zombie.transform.position.x - X("Player")), 0.5f, 1.2f);
        Run("frames 80");
        Assert.True(Fill("HpBar") < hp);

        KillNext();
        string name = zombie.name;
        int score = PlayerPrefs.GetInt(Config.Score);
        Assert.True(Shown(name + "DieNormal"));
        Assert.Equal("SCORE: " + score, TextOf("TxtScore"));
        Assert.True(score >= 10);
        Assert.Equal("3", TextOf("TxtTaskKillEnemy"));
        Assert.InRange(Fill("PowBar"), 0.09f, 0.13f);
        Assert.True(Shown("Coin") || Shown("BigCoin") || Shown("SmallAmmor") || Shown("BigAmmor"));
        Run("frames 70");
        Assert.False(zombie.activeSelf);
    }

    // ---- Walking into a dropped coin and a dropped ammo box (the drops drawn from fixed seeds).
    [Fact]
    public void CoinAndAmmoPickups_AddCoinsAndBullets()
    {
        ToMission(0);
        Until(() => Alive().Count == 1);
        Random.InitState(1);
        KillNext();
        WalkTo(X("Coin"));
        Run("frames 5");
        Assert.False(Shown("Coin"));
        Assert.Contains("TxtCoin \"110\"", Run("show Hud"));
        Assert.Equal(110, PlayerPrefs.GetInt(Config.Coin));
        Assert.True(Shown("TextCoin"));

        Until(() => Alive().Count == 1);
        Random.InitState(9);
        KillNext();
        int bullets = int.Parse(Ammo());
        WalkTo(X("SmallAmmor"));
        Run("frames 5");
        Assert.False(Shown("SmallAmmor"));
        // 30% of the gun's 60.
        Assert.Equal((bullets + 18).ToString(), Ammo());
    }

    // ---- A dog runs in, bites every half second, dies to the gun and drops a coin.
    [Fact]
    public void Dog_Bites_DiesForScoreAndACoin()
    {
        PlayerPrefs.SetInt(Config.LevelGame, 1);
        Equip(5, WeaponPlayer.GunCon);
        ToMission(1);
        // Mission 1 sends Zombie1 and Dog at even odds; this seed draws a dog first.
        Random.InitState(3);
        Until(() => Alive().Count == 1);
        Assert.Equal("Dog", Alive()[0].name);
        Until(() => Fill("HpBar") < 1);
        Assert.Equal(0.96f, Fill("HpBar"), 3);
        Run("frames 26");
        Assert.Equal(0.92f, Fill("HpBar"), 3);
        int score = PlayerPrefs.GetInt(Config.Score);
        KillNext();
        Assert.True(Shown("DogDieNormal"));
        Assert.Equal(score + 10, PlayerPrefs.GetInt(Config.Score));
        Assert.True(Shown("Coin"));
    }

    // ---- Rules: a beam that stays inside a zombie or a dog hits it once as it enters and then once each
    // 0.1 s, not on every frame.
    [Theory]
    [InlineData(0, "Zombie2")]
    [InlineData(1, "Dog")]
    public void ABeamStayingInAnEnemy_HitsItEveryTenthOfASecond(int mission, string enemy)
    {
        PlayerPrefs.SetInt(Config.LevelGame, mission);
        Equip(0, WeaponPlayer.GunLazer);
        ToMission(mission);
        Random.InitState(3);
        Until(() => Alive().Count == 1);
        Body body = Alive()[0].GetComponent<Body>();
        Assert.Equal(enemy, body.name);
        Until(() => Math.Abs(body.transform.position.x - X("Player")) < 1.5f);
        float hp = body.hp;
        Run(body.transform.position.x < X("Player") ? "press A" : "press D", "press J", "frames 27");
        Assert.False(body.isDie);
        Assert.Equal(hp - 4 * 5, body.hp);
    }

    // ---- The boosts panel: an ammo boost and a health boost, each used once.
    [Fact]
    public void Boosts_RefillAmmoAndHealth_OncePerBoughtBoost()
    {
        ToMission(0);
        Run("click ButtonItemSupport", "frames 2");
        Assert.Contains("TxtAmount \"1\"", Run("show ItemBoostAmmor25"));
        for (int i = 0; i < 30; i++)
            Run("press J", "frames 4");
        Run("click ItemBoostAmmor25", "frames 1");
        // 25% of 60 onto 30.
        Assert.Equal("45", Ammo());
        Assert.True(Shown("ItemUse"));
        Assert.Contains("TxtAmount \"0\"", Run("show ItemBoostAmmor25"));
        Assert.Equal(0, JsonUtility.FromJson<ObjectJsonSave>(PlayerPrefs.GetString(Config.JsonWeapon)).listDataBoostItem[0].amount);
        Run("click ItemBoostAmmor25", "frames 1");
        Assert.Equal("45", Ammo());
        Assert.True(Sounded("NotEnoughBullet"));

        Until(() => Fill("HpBar") < 0.75f, 3000);
        float hp = Fill("HpBar");
        Run("click ItemBoostHealth25", "frames 1");
        Assert.Equal(hp + 0.2f, Fill("HpBar"), 3);
        Run("click ItemBoostHealth50", "frames 1");
        Assert.Equal(1f, Fill("HpBar"));
    }

    // ---- The hammer breaks a box (into a drop that is not a coin) and sets off gas, whose
    // blast kills the zombie beside it.
    [Fact]
    public void HammerBreaksBoxIntoAnItem_GasExplodesKillingAZombie()
    {
        ToMission(0);
        GameObject box = Find("Box");
        WalkTo(box.transform.position.x - 0.7f);
        Assert.DoesNotContain("GroundHp", Run("show Box"));
        Run("click ButtonHammer", "press J", "frames 20");
        Assert.Contains("GroundHp", Run("show Box"));
        Run("press J", "frames 20");
        Assert.DoesNotContain("Sprite", Run("show Box"));
        Assert.True(Shown("BigCoin") || Shown("SmallAmmor") || Shown("BigAmmor"));
        Assert.False(Shown("Coin"));
        Run("frames 100");
        Assert.False(box.activeSelf);

        GameObject gas = All(go => go.name == "Gas").Find(go => Math.Abs(go.transform.position.x - X("Player")) < 7);
        WalkTo(gas.transform.position.x + 0.7f);
        Until(() => Alive().Count == 1 && Math.Abs(Alive()[0].transform.position.x - X("Player")) < 1.2f);
        GameObject zombie = Alive()[0];
        Run("press J", "frames 20", "press J");
        // The explosion shakes the camera, which then comes back to its place.
        float shake = 0;
        for (int i = 0; i < 10; i++)
        {
            Run("frames 1");
            shake = Math.Max(shake, Math.Abs(Find("Camera").transform.position.y));
        }
        Assert.True(shake > 0);
        Assert.True(Shown("Explosion"));
        Assert.True(zombie.GetComponent<Body>().isDie);
        Assert.Equal("3", TextOf("TxtTaskKillEnemy"));
        Run("frames 100");
        Assert.False(gas.activeSelf);
        Assert.Equal(0f, Find("Camera").transform.position.y);
    }

    // ---- Rules: at most 30% of the mission's enemies alive at once (4 gives 1); once the kill task
    // is done the spawning goes on without end, with 5 more allowed.
    [Fact]
    public void LiveEnemyCap_ThirtyPercent_ThenEndlessWithFiveMore()
    {
        Equip(5, WeaponPlayer.GunCon);
        ToMission(0);
        for (int i = 0; i < 500; i++)
        {
            Run("frames 1");
            Assert.True(Alive().Count <= 1);
        }
        Assert.Single(Alive());
        for (int i = 0; i < 4; i++)
            KillNext();
        Assert.Equal("0", TextOf("TxtTaskKillEnemy"));
        Until(() => Alive().Count == 6, 800);
        for (int i = 0; i < 200; i++)
        {
            Run("frames 1");
            Assert.True(Alive().Count <= 6);
        }
    }

    // ---- Rules: ammo refills stop at the gun's bulletMax; with the hammer in hand they go to the last gun.
    [Fact]
    public void AmmoRefill_ClampsAtBulletMax_AndGoesToTheLastGunWhileHammerHeld()
    {
        ToMission(0);
        for (int i = 0; i < 5; i++)
            Run("press J", "frames 4");
        Assert.Equal("55", TextOf("TxtBullet"));
        Run("click ButtonHammer", "click ButtonItemSupport", "frames 2", "click ItemBoostAmmor50", "frames 1");
        Assert.Equal("0", Ammo());
        Assert.Equal("60", TextOf("TxtBullet"));
        Run("click ButtonGun");
        Assert.Equal("60", Ammo());
    }

    // ---- Rules: the item draw follows the weights (Coin 60, BigCoin 10, SmallAmmor 20, BigAmmor 10); a box's
    // draw leaves the coin out.
    [Fact]
    public void ItemDraw_FollowsTheWeights_BoxDrawNeverACoin()
    {
        ToMission(0);
        ItemManager items = GameManager_Controll.Instance.itemManager;
        Random.InitState(5);
        Dictionary<string, int> count = new Dictionary<string, int> { { "Coin", 0 }, { "BigCoin", 0 }, { "SmallAmmor", 0 }, { "BigAmmor", 0 } };
        for (int i = 0; i < 20000; i++)
            count[items.GetNameItem()]++;
        Assert.InRange(count["Coin"], 11800, 12150);
        Assert.InRange(count["BigCoin"], 1850, 2150);
        Assert.InRange(count["SmallAmmor"], 3800, 4200);
        Assert.InRange(count["BigAmmor"], 1870, 2150);
        foreach (string key in new List<string>(count.Keys))
            count[key] = 0;
        for (int i = 0; i < 20000; i++)
            count[items.GetNameItemNotCoin()]++;
        Assert.Equal(0, count["Coin"]);
        Assert.InRange(count["BigCoin"], 4750, 5250);
        Assert.InRange(count["SmallAmmor"], 9700, 10300);
        Assert.InRange(count["BigAmmor"], 4750, 5250);
    }

    // ---- Rules: experience past the capacity raises the player's level (saved) and the capacity by 200;
    // the next game goes on from the experience saved.
    [Fact]
    public void Experience_PastTheCapacity_LevelsUp_AndCarriesToTheNextGame()
    {
        PlayerPrefs.SetFloat(Config.ExperiencePlayer, 190);
        ToMission(0);
        Assert.Equal("LEVEL   1", TextOf("TxtLevelPlayer"));
        KillNext();
        Assert.Equal("LEVEL   2", TextOf("TxtLevelPlayer"));
        Assert.Equal(2, PlayerPrefs.GetInt(Config.LevelPlayer));
        Assert.Equal(400f, PlayerPrefs.GetFloat(Config.ExperiencePlayerCapacity));
        Assert.Equal(0f, Fill("PowBar"));
        KillNext();
        float fill = Fill("PowBar");
        Assert.True(fill > 0);
        Assert.Equal(fill * 400, PlayerPrefs.GetFloat(Config.ExperiencePlayer), 3);
        Run("press Escape", "click ButtonPauseRetry", "frames 10");
        Assert.Equal(fill, Fill("PowBar"), 3);
    }

    // ---- Rules: the gun and hammer buttons first swap to their weapon, then attack; the next-weapon
    // button steps through the equipped guns and wraps.
    [Fact]
    public void WeaponButtons_SwapFirstThenAttack_NextWeaponWraps()
    {
        Equip(1, WeaponPlayer.GunCon, WeaponPlayer.Shotgun);
        ToMission(0);
        Run("click ButtonGun", "frames 4");
        Assert.Equal("59", Ammo());
        Run("click ButtonHammer", "frames 6");
        Assert.True(Shown("HandHammer"));
        Assert.False(Shown("HammerHitBox"));
        Run("click ButtonHammer", "frames 6");
        Assert.True(Shown("HammerHitBox"));
        Run("frames 20", "click ButtonGun", "frames 4");
        Assert.True(Shown("HandGunCon"));
        Assert.Equal("59", Ammo());
        Run("click ButtonNextWeapon");
        Assert.True(Shown("HandShotgun"));
        Assert.Equal("20", TextOf("TxtWeaponBullet"));
        Run("click ButtonNextWeapon");
        Assert.True(Shown("HandGunCon"));
    }
}
