using UnityEngine;
using B = Build;

/// <summary>
/// The Game scene: the game manager with the player, camera, background, ground, spawn points, helicopter,
/// the person to protect, items, effects and the UI (GameScene.UI.cs), wired as the scene file would.
/// The pools and bosses come from GamePrefabs; the cross-scene managers from SlashScreen.
/// </summary>
public static partial class GameScene
{
    /// <summary>
    /// The ground line (top of the Land collider): the feet of the player, enemies, boxes and bosses.
    /// </summary>
    const float Ground = -1.04f;

    public static void Build()
    {
        PoolManager pool = GamePrefabs.BuildPools();
        GameObject[] bosses = GamePrefabs.BuildBosses();

        GameObject root = B.Obj("GameManager", null, false);
        GameManager_Controll game = root.AddComponent<GameManager_Controll>();
        game.poolManager = pool;
        game.listBoss = bosses;
        game.listWeaponInfo = DataWeapon.Instance.listWeaponInfo;
        game.posInitBoss = new Vector3(12, Ground, 0);

        GameObject camera = Camera(game);
        GameObject background = Background(game);
        GameObject ground = B.Obj("Ground", null, false);
        ground.layer = LayerDefind.LAND;
        ground.transform.position = new Vector3(10, Ground - 1, 0);
        BoxCollider2D land = ground.AddComponent<BoxCollider2D>();
        land.size = new Vector2(60, 2);

        // Enemies come in at the ground line from either side of the play area.
        game.listPosInit = new[] { Point("PosInitLeft", -9, Ground), Point("PosInitRight", 26, Ground) };

        GameObject items = ItemManager(game);
        GameObject effects = Effects(game);
        GameObject helicopter = Helicopter(game);
        GameObject people = People(game);
        GameObject weather = Weather();

        GameObject player = Player(game);
        GameObject canvas = UI(game, weather.GetComponent<WeatherManager>());

        // The pool first (its enemies read DataObject, the scripts' Start reads the pool), then the manager
        // (its Start reloads the weapon data), the weapon selector, then the player, whose Start picks the
        // selector's first weapon.
        pool.gameObject.SetActive(true);
        root.SetActive(true);
        foreach (GameObject go in new[] { camera, background, ground, items, effects, helicopter, people, weather, canvas, player })
            go.SetActive(true);
        player.GetComponent<PlayerController>().objTextAmountBullet.SetActive(true);
    }

    static GameObject Point(string name, float x, float y)
    {
        GameObject go = B.Obj(name);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// MainCamera is what the follow moves; the camera itself is its child, which the shake moves, so a
    /// shake never disturbs the follow.
    /// </summary>
    static GameObject Camera(GameManager_Controll game)
    {
        GameObject go = B.Obj("MainCamera", null, false);
        go.transform.position = new Vector3(0, 0, -20);
        GameObject view = B.Obj("Camera", go.transform);
        view.tag = "MainCamera";
        view.AddComponent<Camera>().orthographicSize = 3.6f;
        view.AddComponent<ShakeCamera>();
        game.cameraMain = go;
        return go;
    }

    /// <summary>
    /// Three parallax layers; the far ones follow the walk fastest.
    /// </summary>
    static GameObject Background(GameManager_Controll game)
    {
        Background background = B.Comp<Background>("Background", null, false);
        string[] layers = { "BgSky", "BgCity", "BgStreet" };
        background.listLayer = new Transform[layers.Length];
        for (int i = 0; i < layers.Length; i++)
        {
            GameObject layer = B.Obj(layers[i], background.transform);
            layer.AddComponent<SpriteRenderer>().sprite = B.Sprite(layers[i]);
            background.listLayer[i] = layer.transform;
        }
        background.listSpeed = new[] { 1.8f, 1.2f, 0.6f };
        game.background = background;
        return background.gameObject;
    }

    /// <summary>
    /// The drop table: coins first (GetNameItemNotCoin skips entry 0), then the other drops.
    /// </summary>
    static GameObject ItemManager(GameManager_Controll game)
    {
        ItemManager manager = B.Comp<ItemManager>("ItemManager", null, false);
        string[] names = { NameObject.Coin, NameObject.BigCoin, NameObject.SmallAmmor, NameObject.BigAmmor };
        int[] ratios = { 60, 10, 20, 10 };
        manager.listRatio = new Item[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            Item item = B.Comp<Item>("Ratio" + names[i], manager.transform);
            item.nameItem = names[i];
            item.ratio = ratios[i];
            manager.listRatio[i] = item;
        }
        game.itemManager = manager;
        return manager.gameObject;
    }

    /// <summary>
    /// The boost and drop icons shown at the player, the boss effects and the death effect; the ones that
    /// hide themselves do it at the end of their clip.
    /// </summary>
    static GameObject Effects(GameManager_Controll game)
    {
        GameObject root = B.Obj("Effects", null, false);

        ItemUse use = B.Comp<ItemUse>("ItemUse", root.transform, false);
        use.spriteRender = ShowOnce(use.gameObject, "Show", 1f);
        use.listObjectItem = new ObjectItem[4];
        for (int i = 0; i < 4; i++)
        {
            BoostType type = (BoostType)i;
            use.listObjectItem[i] = new ObjectItem { _name = type.ToString(), itemType = type, spr = B.Sprite("Use" + type) };
        }
        game.itemUse = use;

        ItemDrop drop = B.Comp<ItemDrop>("ItemDrop", root.transform, false);
        drop.spriteRender = ShowOnce(drop.gameObject, "Show", 1f);
        drop.listObjectDrop = new[]
        {
            new ObjectDrop { name = "Ammor25", sprite = B.Sprite("DropAmmor25"), typeDrop = TypeDrop.Ammor25 },
            new ObjectDrop { name = "Ammor50", sprite = B.Sprite("DropAmmor50"), typeDrop = TypeDrop.Ammor50 }
        };
        game.itemDrop = drop;

        game.effectAppear = B.Comp<ParticleSystem>("EffectAppear", root.transform);
        game.gateInitBoss = B.Obj("GateBoss", root.transform, false);
        game.gateInitBoss.transform.position = new Vector3(14, Ground, 0);
        game.gateInitBoss.AddComponent<SpriteRenderer>().sprite = B.Sprite("GateBoss");

        GameObject die = B.Obj("EffectDie", root.transform, false);
        die.AddComponent<EffectDieManager>();
        die.AddComponent<ParticleSystem>().Play();
        B.Clip(die.AddComponent<Animator>(), "Play", B.At(2f, () => die.SetActive(false))).defaultState = "Play";
        game.effectDie = die;
        return root;
    }

    /// <summary>
    /// A sprite that shows once each time it is switched on; its clip ends with the HideObject event.
    /// </summary>
    static SpriteRenderer ShowOnce(GameObject go, string clip, float time)
    {
        go.AddComponent<HideObject>().obj = go;
        B.Clip(go.AddComponent<Animator>(), clip, B.At(time, () => go.SendMessage("Hide"))).defaultState = clip;
        return go.AddComponent<SpriteRenderer>();
    }

    /// <summary>
    /// The helicopter (inactive until called) lands at its point near the right end of the play area.
    /// </summary>
    static GameObject Helicopter(GameManager_Controll game)
    {
        GameObject root = B.Obj("HelicopterArea", null, false);
        Transform land = Point("HelicopterLandPoint", 20, 0.4f).transform;
        land.SetParent(root.transform);
        GameObject go = B.Obj("Helicopter", root.transform, false);
        go.transform.position = new Vector3(20, 4.44f, 0);
        go.AddComponent<SpriteRenderer>().sprite = B.Sprite("Helicopter");
        Helicopter helicopter = go.AddComponent<Helicopter>();
        helicopter.posMove = land;
        helicopter.posRocket1 = Point("PosRocket1", 19, 3.4f).transform;
        helicopter.posRocket2 = Point("PosRocket2", 21, 3.4f).transform;
        helicopter.posRocket1.SetParent(go.transform);
        helicopter.posRocket2.SetParent(go.transform);
        helicopter.gate = B.Obj("HelicopterGate", go.transform, false);
        helicopter.Effect = B.Obj("HelicopterEffect", go.transform, false);
        helicopter.Effect.AddComponent<ParticleSystem>().Play();
        helicopter.boxCollider = go.AddComponent<BoxCollider2D>();
        helicopter.boxCollider.size = new Vector2(3, 4);
        helicopter.boxCollider.isTrigger = true;
        helicopter.boxCollider.enabled = false;
        game.helicopter = go;
        return root;
    }

    /// <summary>
    /// The person of the Protect mission (inactive until the task starts) and the gate that saves them.
    /// </summary>
    static GameObject People(GameManager_Controll game)
    {
        GameObject root = B.Obj("PeopleArea", null, false);
        GameObject go = B.Obj("People", root.transform, false);
        go.layer = LayerDefind.PEOPLE;
        go.transform.position = new Vector3(-3, Ground, 0);
        go.AddComponent<SpriteRenderer>().sprite = B.Sprite("People");
        go.AddComponent<SortingLayerObject>();
        go.AddComponent<Rigidbody2D>().isKinematic = true;
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.6f, 1.6f);
        box.offset = new Vector2(0, 0.8f);
        PepeolCareControl people = go.AddComponent<PepeolCareControl>();
        B.SceneOnly(people);
        people.speed = 1;
        GameObject bar = B.Obj("HpPeople", go.transform);
        bar.transform.localPosition = new Vector3(0, 2, 0);
        people.imgHp = B.Image("HpPeopleFill", bar.transform, "HpBar");
        game.people = people;

        GameObject gate = B.Obj("GatePeople", root.transform);
        gate.layer = LayerDefind.GATE_PEOPLE;
        gate.transform.position = new Vector3(17, Ground, 0);
        gate.AddComponent<SpriteRenderer>().sprite = B.Sprite("GatePeople");
        BoxCollider2D gateBox = gate.AddComponent<BoxCollider2D>();
        gateBox.size = new Vector2(1, 3);
        gateBox.offset = new Vector2(0, 1.5f);
        gateBox.isTrigger = true;
        return root;
    }

    /// <summary>
    /// Rain and snow, off until WeatherRandom picks one.
    /// </summary>
    static GameObject Weather()
    {
        WeatherManager weather = B.Comp<WeatherManager>("Weather", null, false);
        weather.rain = B.Comp<ParticleSystem>("Rain", weather.transform, false);
        weather.rain.Play();
        weather.snow = B.Comp<ParticleSystem>("Snow", weather.transform, false);
        weather.snow.Play();
        return weather.gameObject;
    }
}
