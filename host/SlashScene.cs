using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The SlashScreen scene: the splash with its Play button, and the managers that live across scenes
/// (data, weapons, level, tasks, sound, scene loading, ads, store, sign-in) with their inspector data.
/// </summary>
public static class SlashScene
{
    public static void Build()
    {
        GameObject[] managers =
        {
            SceneManagerObject(), DataObject(), WeaponObject(), TaskObject(), SoundObject(), StoreObject(), GooglePlayObject()
        };
        GameObject splash = Splash();
        foreach (GameObject go in managers)
            go.SetActive(true);
        splash.SetActive(true);
        // The first scene's scripts reach these singletons before the menu loads, which keeps their
        // objects (LevelGame and IAPManager share an object with DataGame and AdsManager);
        // SceneGameManager is reached by ButtonPlay.
        _ = DataGame.Instance;
        _ = DataWeapon.Instance;
        _ = SoundManager.Instance;
        _ = AdsManager.Instance;
        _ = GooglePlayManager.Instance;
    }

    static GameObject Splash()
    {
        GameObject root = global::Build.Obj("SlashScreen", null, false);
        SlashScreen slash = root.AddComponent<SlashScreen>();
        global::Build.Image("Background", root.transform, "SplashBackground");
        string[] hands = Enum.GetNames(typeof(WeaponPlayer));
        slash.listHand = new GameObject[hands.Length];
        for (int i = 0; i < hands.Length; i++)
            slash.listHand[i] = global::Build.Image("SplashHand" + hands[i], root.transform).gameObject;
        foreach (GameObject hand in slash.listHand)
            hand.SetActive(false);
        global::Build.Button("ButtonPlay", root.transform, slash.ButtonPlay);
        // The fade-in over the splash: five frames, then it hides itself.
        LoadingScreen fade = Frames("Fade", root.transform, 5, false);
        fade.objHideEndFrame = fade.gameObject;
        fade.gameObject.SetActive(false);
        slash.fade = fade.gameObject;
        return root;
    }

    /// <summary>
    /// A frame-by-frame sprite animation (LoadingScreen) on an image with a canvas group.
    /// </summary>
    static LoadingScreen Frames(string name, Transform parent, int count, bool loop)
    {
        GameObject go = global::Build.Obj(name, parent);
        LoadingScreen frames = go.AddComponent<LoadingScreen>();
        frames.img = go.AddComponent<Image>();
        frames.canvasGroup = go.AddComponent<CanvasGroup>();
        frames.time = 0.1f;
        frames.isLoop = loop;
        frames.listSprite = new Sprite[count];
        for (int i = 0; i < count; i++)
            frames.listSprite[i] = global::Build.Sprite(name + i);
        return frames;
    }

    static GameObject SceneManagerObject()
    {
        GameObject go = global::Build.Obj("SceneGameManager", null, false);
        SceneGameManager manager = go.AddComponent<SceneGameManager>();
        manager.loading = Frames("Loading", go.transform, 4, true).gameObject;
        manager.loading.SetActive(false);
        return go;
    }

    /// <summary>
    /// DataGame and LevelGame (six missions: one of each type, then two more Boss missions; the stars
    /// they need go up to 7).
    /// </summary>
    static GameObject DataObject()
    {
        GameObject go = global::Build.Obj("DataGame", null, false);
        DataGame data = go.AddComponent<DataGame>();
        LevelGame level = go.AddComponent<LevelGame>();
        data.levelGame = level;
        level.mission = new Mission { listMissionStar = new MissionStar[6] };
        int[] starsNeeded = { 0, 1, 2, 3, 5, 7 };
        for (int i = 0; i < 6; i++)
        {
            level.mission.listMissionStar[i] = new MissionStar
            {
                name = "Mission " + (i + 1),
                missionType = i < 3 ? (MissionType)i : MissionType.Boss,
                mission = i,
                indexStar = 0,
                amountStarCan = starsNeeded[i]
            };
        }
        return go;
    }

    /// <summary>
    /// The six weapons (levels 0 to 5; level 0 is locked, unlocking costs gems, upgrades cost coins)
    /// and the four boosts. Hammer and GunCon start unlocked, GunCon equipped in the first slot.
    /// </summary>
    static GameObject WeaponObject()
    {
        GameObject go = global::Build.Obj("DataWeapon", null, false);
        DataWeapon data = go.AddComponent<DataWeapon>();
        data.listWeaponInfo = new WeaponInfo[]
        {
            Weapon(WeaponPlayer.Hammer, 1, new float[] { 10, 15, 20, 25, 30, 40 }, new int[] { 0, 0, 0, 0, 0, 0 }, 0),
            Weapon(WeaponPlayer.GunCon, 1, new float[] { 5, 6, 8, 10, 12, 15 }, new int[] { 60, 60, 80, 100, 120, 150 }, 0),
            Weapon(WeaponPlayer.Shotgun, 0, new float[] { 8, 8, 10, 12, 15, 18 }, new int[] { 20, 20, 25, 30, 35, 40 }, 5),
            Weapon(WeaponPlayer.Aka, 0, new float[] { 7, 7, 9, 11, 13, 16 }, new int[] { 90, 90, 110, 130, 150, 180 }, 10),
            Weapon(WeaponPlayer.GunIce, 0, new float[] { 3, 3, 4, 5, 6, 8 }, new int[] { 30, 30, 40, 50, 60, 80 }, 15),
            Weapon(WeaponPlayer.GunLazer, 0, new float[] { 4, 4, 5, 6, 8, 10 }, new int[] { 30, 30, 40, 50, 60, 80 }, 20)
        };
        data.listWeaponInfo[1].isChose = true;
        data.listWeaponInfo[1].indexBoxChose = 0;
        data.listDataBoostItem = new DataBoostPlayer[]
        {
            new DataBoostPlayer { boostName = "Ammo 25%", boostType = BoostType.Ammor25, ratio = 25, amount = 1 },
            new DataBoostPlayer { boostName = "Ammo 50%", boostType = BoostType.Ammor50, ratio = 50, amount = 1 },
            new DataBoostPlayer { boostName = "Health 25%", boostType = BoostType.Health25, ratio = 25, amount = 1 },
            new DataBoostPlayer { boostName = "Health 50%", boostType = BoostType.Health50, ratio = 50, amount = 1 }
        };
        return go;
    }

    static WeaponInfo Weapon(WeaponPlayer type, int level, float[] damage, int[] bullet, int unlockGem)
    {
        return new WeaponInfo
        {
            nameWeaponType = type.ToString(),
            weaponType = type,
            level = level,
            listDamage = damage,
            listBullet = bullet,
            listPriceUpgrade = new int[] { unlockGem, 50, 100, 200, 400, 0 },
            isLock = level < 1,
            bulletMax = bullet[level],
            indexBoxChose = -1
        };
    }

    /// <summary>
    /// TaskManager with one inactive child per task type; each mission's settings come from its map
    /// button, and until a Boss mission is chosen the game scene's briefing shows the first boss.
    /// </summary>
    static GameObject TaskObject()
    {
        GameObject go = global::Build.Obj("TaskManager", null, false);
        TaskManager manager = go.AddComponent<TaskManager>();
        manager.taskKillZombie = global::Build.Comp<TaskKillZombie>("TaskKillZombie", go.transform, false);
        manager.taskTime = global::Build.Comp<TaskTime>("TaskTime", go.transform, false);
        manager.taskProtect = global::Build.Comp<TaskProtect>("TaskProtect", go.transform, false);
        manager.taskBoss = global::Build.Comp<TaskBoss>("TaskBoss", go.transform, false);
        manager.taskBoss.boss = new Boss { bossIndex = 0 };
        return go;
    }

    /// <summary>
    /// SoundManager with a blank clip for every SoundType; it adds its own audio sources in Start.
    /// </summary>
    static GameObject SoundObject()
    {
        GameObject go = global::Build.Obj("SoundManager", null, false);
        SoundManager sound = go.AddComponent<SoundManager>();
        Array types = Enum.GetValues(typeof(SoundType));
        sound.listSound = new Sound[types.Length];
        for (int i = 0; i < types.Length; i++)
        {
            SoundType type = (SoundType)types.GetValue(i);
            sound.listSound[i] = new Sound { name = type.ToString(), soundType = type, clip = global::Build.Clip(type.ToString()) };
        }
        return go;
    }

    /// <summary>
    /// Ads and the store on one object, so the store (not a TSingleton) is kept with the ads manager.
    /// </summary>
    static GameObject StoreObject()
    {
        GameObject go = global::Build.Obj("AdsManager", null, false);
        go.AddComponent<AdsManager>();
        IAPManager store = go.AddComponent<IAPManager>();
        store.listGemPack = new int[] { 50, 120, 300, 700 };
        store.listCoinPack = new int[] { 500, 1200, 3000, 7000 };
        return go;
    }

    static GameObject GooglePlayObject()
    {
        GameObject go = global::Build.Obj("GooglePlayManager", null, false);
        go.AddComponent<GooglePlayManager>();
        return go;
    }
}
