/*
 * Builds the Menu scene's object tree. It creates an inactive "Menu" root carrying
 * ShopUpgradeManager, then makes every panel, text, image and button through the Build helpers
 * (aliased B) and assigns each to a field of the menu scripts, so those scripts find their
 * references as if set in the inspector. Build is the only entry point. The private helpers each
 * build one part (card templates, tutorial steps, map, boxes, store panels, quit dialog) and
 * return it for Build to store. One not-enough panel, with its texts and image, is made first and
 * passed to the weapon card, boost card and box builders, so all three share it. Sibling order
 * sets what draws over what, which is why some objects are moved last, and the root is switched on
 * only after every field is filled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// The Menu scene: the shop with its tabs (weapons, boosts, map, lucky machine), the equip boxes, the
/// store panels, settings, the menu tutorial and the quit dialog, wired as the scene file would.
/// The cross-scene managers (DataGame, DataWeapon, LevelGame, TaskManager, SoundManager...) come from SlashScreen.
/// </summary>
public static class MenuScene
{
    /// <summary>
    /// Index order matters: these names build the weapon sprites and the PlayerInfoUI hand images,
    /// so index i means the same weapon in both, in the same order SlashScene lists the weapons.
    /// </summary>
    static readonly string[] weaponNames = { "Hammer", "GunCon", "Shotgun", "Aka", "GunIce", "GunLazer" };
    /// <summary>
    /// Sprite suffixes for the "Target" and "Mission" sprite arrays, one per task type. All six
    /// missions share these four entries.
    /// </summary>
    static readonly string[] missionNames = { "KillZombie", "Time", "Protect", "Boss" };

    public static void Build()
    {
        // The root starts inactive, so no script added below runs Awake before its fields are
        // assigned. It is switched on at the very end of Build.
        GameObject menu = B.Obj("Menu", null, false);
        Transform root = menu.transform;
        ShopUpgradeManager shop = menu.AddComponent<ShopUpgradeManager>();
        // Built once and shared by the weapon card template and the box manager, indexed like
        // weaponNames.
        Sprite[] weaponSprites = Sprites("Weapon", weaponNames);

        shop.imgBg = B.Image("Background", root);
        shop.listSpriteBg = new[] { B.Sprite("BgMenu1"), B.Sprite("BgMenu2"), B.Sprite("BgMenu3") };
        shop.btPress = B.Sprite("TabPress");
        shop.btUnPress = B.Sprite("TabUnPress");
        shop.colorSelected = Color.yellow;
        shop.colorUnSelect = Color.white;

        Transform top = B.Obj("TopBar", root).transform;
        shop.txtCoin = B.Text("TxtCoin", top);
        shop.txtGem = B.Text("TxtGem", top);
        shop.txtScore = B.Text("TxtScore", top);
        shop.txtVersion = B.Text("TxtVersion", top);
        B.Button("ButtonIAPCoin", top, shop.ButtonIAPCoin);
        B.Button("ButtonIAPGem", top, shop.ButtonIAPGem);
        B.Button("ButtonSetting", top, shop.ButtonSetting);
        B.Button("ButtonDetail", top, shop.ButtonDetail);
        B.Button("ButtonLogin", top, shop.ButtonLogin);

        // ShopUpgradeManager.Awake adds the tab handlers to listButton, so these have none of their own.
        Transform tabs = B.Obj("Tabs", root).transform;
        // Kept in the same order as listShop further down (weapons, boosts, map, reward), so tab i
        // and panel i belong together.
        shop.listButton = new[]
        {
            B.Button("ButtonWeapon", tabs, null), B.Button("ButtonBoost", tabs, null),
            B.Button("ButtonSelectMap", tabs, null), B.Button("ButtonReward", tabs, null)
        };

        // The not-enough panel shared by the weapon cards, the boxes, the boosts and ButtonGetMore.
        GameObject notEnough = B.Obj("PanelNotEnough", root, false);
        notEnough.AddComponent<Cover>();
        // These three, with the panel itself, are passed to WeaponStruct, BoostStruct and MyBox.
        // Their parameter order differs between those builders: BoostStruct takes the name before
        // the need text, the other two take it after. Check the order when adding an argument.
        Text txtNotEnoughName = B.Text("TxtName", notEnough.transform);
        Text txtYouNeed = B.Text("TxtYouNeed", notEnough.transform);
        Image imgNotEnough = B.Image("ImgItem", notEnough.transform);
        B.Button("ButtonGetMore", notEnough.transform, shop.ButtonGetMore);
        shop.panelNotEnough = notEnough;

        NotificationManager notification = B.Comp<NotificationManager>("Notification", root);
        notification.panelNotification = B.Obj("PanelNotification", notification.transform, false);
        notification.txtNameType = B.Text("TxtNameType", notification.panelNotification.transform);
        notification.txtDescription = B.Text("TxtDescription", notification.panelNotification.transform);
        B.Button("HideNotification", notification.panelNotification.transform, notification.HideNotification);
        shop.notification = notification;

        // Weapon tab: the cards come from the struct, one per weapon, made by UpgradeWeaponUI.
        GameObject panelWeapon = B.Obj("PanelWeapon", root, false);
        Transform weaponList = B.Obj("WeaponList", panelWeapon.transform).transform;
        // This object sits under the root, not under PanelWeapon. The list it starts with is
        // empty, and its clone source is the inactive template created under weaponList.
        UpgradeWeaponUI upgrade = B.Comp<UpgradeWeaponUI>("UpgradeWeaponUI", root);
        B.SceneOnly(upgrade);
        upgrade.content = weaponList;
        upgrade.listObjWeapon = new List<GameObject>();
        ObjectWeaponUI weaponStruct = WeaponStruct(weaponList, weaponSprites, notEnough, txtYouNeed, txtNotEnoughName, imgNotEnough);
        upgrade.objStructWeapon = weaponStruct.gameObject;
        shop.upgradeWeaponUI = upgrade;
        // Added after the template exists because its handler is bound to the template's own
        // ObjectWeaponUI instance, not to any clone.
        B.Button("ButtonCloseEnoughPanel", notEnough.transform, weaponStruct.ButtonCloseEnoughPanel);

        shop.panelPlayerInfo = B.Obj("PanelPlayerInfo", root, false);
        PlayerInfoUI info = B.Comp<PlayerInfoUI>("PlayerInfoUI", shop.panelPlayerInfo.transform);
        info.txtDamage = B.Text("TxtDamage", info.transform);
        info.txtBullet = B.Text("TxtBullet", info.transform);
        info.txtLevel = B.Text("TxtLevel", info.transform);
        // One hand image per weapon, in weaponNames order, so listHandGun[i] matches
        // weaponSprites[i].
        info.listHandGun = new GameObject[weaponNames.Length];
        for (int i = 0; i < weaponNames.Length; i++)
            info.listHandGun[i] = B.Image("Hand" + weaponNames[i], info.transform).gameObject;
        shop.playerInfoUI = info;

        // Boost tab.
        ShopBoostManager boosts = B.Comp<ShopBoostManager>("PanelBoost", root, false);
        boosts.content = B.Obj("BoostList", boosts.transform).transform;
        boosts.objBoostItemStruct = BoostStruct(boosts.content, notEnough, txtNotEnoughName, txtYouNeed, imgNotEnough);
        // Ratio is the percentage in the name and price is per item. The order follows the sprite
        // list in BoostStruct and the player's boost list in SlashScene (Ammor25, Ammor50,
        // Health25, Health50).
        boosts.listDataBoostItem = new[]
        {
            Boost("Ammo 25%", BoostType.Ammor25, 25, 100, "Refills 25% of the ammo"),
            Boost("Ammo 50%", BoostType.Ammor50, 50, 200, "Refills 50% of the ammo"),
            Boost("Health 25%", BoostType.Health25, 25, 100, "Repairs 25% of the health"),
            Boost("Health 50%", BoostType.Health50, 50, 200, "Repairs 50% of the health")
        };

        // Built before Map and MyBox because both need the tutorial reference for their Show
        // buttons.
        TutorialMenu tutorial = Tutorial(root);
        shop.tutorialMenu = tutorial;

        MapManager map = Map(root, shop, tutorial);
        shop.mapManager = map;

        // The wheel holds six gift images, each shrunk to 60% of its size. listItem keeps the
        // order of the gifts array.
        LuckyMachine lucky = B.Comp<LuckyMachine>("PanelReward", root, false);
        Transform wheel = B.Obj("Wheel", lucky.transform).transform;
        string[] gifts = { "GiftAmmo25", "GiftAmmo50", "GiftHealth25", "GiftHealth50", "GiftCoin200", "GiftGem20" };
        lucky.listItem = new GameObject[gifts.Length];
        for (int i = 0; i < gifts.Length; i++)
        {
            lucky.listItem[i] = B.Image(gifts[i], wheel).gameObject;
            lucky.listItem[i].transform.localScale = Vector3.one * 0.6f;
        }
        // The free-spin count label is a child of the free button, so it shows and hides with it.
        Button spinFree = B.Button("ButtonSpinFree", lucky.transform, lucky.ButtonSpinFree);
        lucky.btnFree = spinFree.gameObject;
        lucky.txtAmountFree = B.Text("TxtAmountFree", spinFree.transform);
        lucky.btnGem = B.Button("ButtonSpinGem", lucky.transform, lucky.ButtonSpinGem).gameObject;
        // Starts hidden under the machine, with its description text inside.
        lucky.panelGetReward = B.Obj("PanelGetReward", lucky.transform, false);
        lucky.textDescription = B.Text("TxtDescription", lucky.panelGetReward.transform);

        // Same order as listButton, so index i of both lists refers to one tab.
        shop.listShop = new[] { panelWeapon, boosts.gameObject, map.gameObject, lucky.gameObject };

        // Created after the tab panels, so as a later sibling it draws over them. The not-enough
        // panel is then moved above it.
        shop.myBoxManager = MyBox(root, weaponSprites, notEnough, txtYouNeed, txtNotEnoughName, imgNotEnough, tutorial);
        // The not-enough panel lies over the shop's tabs and the boxes; the dialogs below lie over it.
        notEnough.transform.SetAsLastSibling();
        // The tutorial object starts inactive, so it is switched on before ShowEquipGun is called.
        // MyBox and Map use the same pattern for their own steps.
        B.Button("ShowEquipGun", panelWeapon.transform, () =>
        {
            tutorial.gameObject.SetActive(true);
            tutorial.ShowEquipGun();
        });

        // Each label is a child of its toggle button. colorOn and colorOff give the two states
        // SettingManager paints them with.
        SettingManager setting = B.Comp<SettingManager>("PanelSetting", root, false);
        setting.gameObject.AddComponent<Cover>();
        setting.buttonMusic = B.Button("ButtonMusic", setting.transform, setting.FuncButtonMusic);
        setting.textMusic = B.Text("TxtMusic", setting.buttonMusic.transform);
        setting.buttonSound = B.Button("ButtonSound", setting.transform, setting.FuncButtonSound);
        setting.textSound = B.Text("TxtSound", setting.buttonSound.transform);
        setting.colorOn = Color.green;
        setting.colorOff = Color.gray;
        // The close button is a child of the panel, so it hides along with it.
        CloseButton("CloseSetting", setting.gameObject);
        shop.panelSetting = setting.gameObject;

        shop.panelDetail = B.Obj("PanelDetail", root, false);
        shop.panelDetail.AddComponent<Cover>();
        B.Text("TxtDetail", shop.panelDetail.transform, "Kill the zombies, finish the task and reach the helicopter.");
        CloseButton("CloseDetail", shop.panelDetail);

        // Gem store: a free pack plus four paid packs, each button calling its own shop handler.
        // The coin store below is built the same way.
        shop.panelIAPGem = StorePanel(root, "Gem", shop.IAP_Gem_Pack_Free,
            new UnityAction[] { shop.IAP_Gem_Pack_1, shop.IAP_Gem_Pack_2, shop.IAP_Gem_Pack_3, shop.IAP_Gem_Pack_4 });
        shop.panelIAPCoin = StorePanel(root, "Coin", shop.IAP_Coin_Pack_Free,
            new UnityAction[] { shop.IAP_Coin_Pack_1, shop.IAP_Coin_Pack_2, shop.IAP_Coin_Pack_3, shop.IAP_Coin_Pack_4 });

        // The rate dialog has three choices: rate, never rate, and a close button that only hides
        // it.
        shop.panelRateGame = B.Obj("PanelRateGame", root, false);
        shop.panelRateGame.AddComponent<Cover>();
        B.Text("TxtRate", shop.panelRateGame.transform, "Do you like the game? Rate it!");
        B.Button("ButtonRate", shop.panelRateGame.transform, shop.ButtonRate);
        B.Button("ButtonNeverRate", shop.panelRateGame.transform, shop.ButtonNeverRate);
        CloseButton("CloseRate", shop.panelRateGame);

        // Built after the store panels, so the quit dialog draws above them. The notification is
        // then moved above everything.
        shop.panelQuitGame = QuitDialog(root);
        // Notices show over everything, the store included.
        notification.transform.SetAsLastSibling();

        // Active children now run their Awake with all fields set. Children made inactive wait
        // until they are first shown.
        menu.SetActive(true);
    }

    /// <summary>
    /// Builds sprite names as prefix plus name, keeping the order of names. For example, "Weapon"
    /// and "Hammer" give "WeaponHammer". An empty names array gives an empty result.
    /// </summary>
    static Sprite[] Sprites(string prefix, string[] names)
    {
        Sprite[] sprites = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++)
            sprites[i] = B.Sprite(prefix + names[i]);
        return sprites;
    }

    /// <summary>
    /// A button whose HideObject switches obj off.
    /// </summary>
    static void CloseButton(string name, GameObject obj)
    {
        // No listener is passed here. The HideObject listener is added below, once its target is
        // set.
        Button button = B.Button(name, obj.transform, null);
        HideObject hide = button.gameObject.AddComponent<HideObject>();
        hide.obj = obj;
        button.onClick.AddListener(hide.Hide);
    }

    /// <summary>
    /// The inactive weapon card that UpgradeWeaponUI clones once per weapon.
    /// </summary>
    static ObjectWeaponUI WeaponStruct(Transform parent, Sprite[] weaponSprites, GameObject notEnough, Text txtYouNeed, Text txtName, Image img)
    {
        // The template is inactive, so its clones start inactive too. Their MenuCardButtons.Awake
        // waits until a clone is first switched on.
        GameObject card = B.Obj("StructWeapon", parent, false);
        ObjectWeaponUI ui = card.AddComponent<ObjectWeaponUI>();
        // Carried into every clone. It adds the Button components and names this card's buttons
        // only at that point.
        card.AddComponent<MenuCardButtons>();
        // The card's background image sits on the card root itself. MenuCardButtons later puts the
        // card's click button on this same object.
        ui.imgBgWeapon = card.AddComponent<Image>();
        ui.imgBgWeapon.sprite = B.Sprite("BgWeapon");
        ui.imgWeapon = B.Image("ImgWeapon", card.transform);
        ui.imgLock = B.Image("Lock", card.transform).gameObject;
        ui.txtDamage = B.Text("TxtDamage", card.transform);
        ui.txtLevel = B.Text("TxtLevel", card.transform);
        ui.txtBullet = B.Text("TxtBullet", card.transform);
        // Upgrade and Equip are plain images here. They only become buttons when MenuCardButtons
        // wires them on a clone.
        ui.buttonUnlock = B.Image("Upgrade", card.transform).gameObject;
        ui.imgIconPrice = B.Image("IconPrice", ui.buttonUnlock.transform);
        ui.txtPrice = B.Text("TxtPrice", ui.buttonUnlock.transform);
        ui.txtStatus = B.Text("TxtStatus", ui.buttonUnlock.transform);
        ui.buttonEquip = B.Image("Equip", card.transform).gameObject;
        ui.effectLevelUp = B.Comp<ParticleSystem>("EffectLevelUp", card.transform);
        Transform stars = B.Obj("Stars", card.transform).transform;
        // Five stars, all starting with the "StarOff" sprite. sprStarOn is the lit sprite kept
        // beside them.
        ui.listImgStar = new Image[5];
        for (int i = 0; i < ui.listImgStar.Length; i++)
            ui.listImgStar[i] = B.Image("Star" + i, stars, "StarOff");
        ui.sprStarOn = B.Sprite("StarOn");
        ui.sprCoin = B.Sprite("IconCoin");
        ui.sprGem = B.Sprite("IconGem");
        ui.spriteNone = B.Sprite("None");
        ui.colorChose = Color.yellow;
        ui.colorUnChose = Color.white;
        ui.listSpriteWeapon = weaponSprites;
        // An empty WeaponInfo just for the template. Each clone's weapon is assigned after
        // cloning.
        ui.weaponInfo = new WeaponInfo();
        ui.enoughPanel = notEnough;
        ui.txtYouNeed = txtYouNeed;
        ui.txtNameWeaponPanel = txtName;
        ui.imgWeaponPanel = img;
        return ui;
    }

    /// <summary>
    /// The inactive boost card that ShopBoostManager clones once per boost.
    /// </summary>
    static GameObject BoostStruct(Transform parent, GameObject notEnough, Text txtName, Text txtYouNeed, Image img)
    {
        GameObject card = B.Obj("StructBoost", parent, false);
        BoostItem item = card.AddComponent<BoostItem>();
        card.AddComponent<Image>().sprite = B.Sprite("BgBoost");
        item.txtName = B.Text("TxtName", card.transform);
        item.imgBoostItem = B.Image("ImgBoost", card.transform);
        item.txtRatio = B.Text("TxtRatio", card.transform);
        item.txtDescription = B.Text("TxtDescription", card.transform);
        item.txtAmount = B.Text("TxtAmount", card.transform);
        // Unscaled time keeps this animator playing even while Time.timeScale is zero.
        Animator amount = item.txtAmount.gameObject.AddComponent<Animator>();
        amount.updateMode = AnimatorUpdateMode.UnscaledTime;
        GameObject buy = B.Image("Buy", card.transform).gameObject;
        item.txtPrice = B.Text("TxtPrice", buy.transform);
        // Buy is a plain image. buttonBuy tells MenuCardButtons which child becomes the buy
        // button.
        card.AddComponent<MenuCardButtons>().buttonBuy = buy;
        // Four sprites named "BoostAmmor25" through "BoostHealth50", in the same order as the
        // boost list in Build.
        item.listSpriteBoost = Sprites("Boost", new[] { "Ammor25", "Ammor50", "Health25", "Health50" });
        item.panelEnough = notEnough;
        item.txtNameBoostPanel = txtName;
        // The shared need text is stored as the panel's description field on the boost card.
        item.txtDescriptionPanel = txtYouNeed;
        item.imgBoostItemPanel = img;
        return card;
    }

    static DataBoostItem Boost(string name, BoostType type, int ratio, int price, string description)
    {
        // Builds one boost entry for the shop list, copying each argument into the field of the
        // same meaning.
        return new DataBoostItem { boostName = name, boostType = type, ratio = ratio, price = price, description = description };
    }

    /// <summary>
    /// The menu tutorial: a step object per stage, each with the button that ends it.
    /// </summary>
    static TutorialMenu Tutorial(Transform root)
    {
        // The tutorial starts inactive. The Show buttons in Build, Map and MyBox switch it on
        // before calling into it.
        TutorialMenu tutorial = B.Comp<TutorialMenu>("TutorialMenu", root, false);
        Transform t = tutorial.transform;
        tutorial.panelFill = B.Image("PanelFill", t).gameObject;
        // Each stage is an inactive child with a hint and a button whose click calls the matching
        // Done method. The field names, tutoriallWeapon included, are the ones TutorialMenu
        // declares.
        tutorial.tutorialSelectMap = Step(t, "TutorialSelectMap", "Pick a mission on the map", "DoneSelectMap", tutorial.DoneSelectMap);
        tutorial.tutorialSelectTask = Step(t, "TutorialSelectTask", "Each mission has its own task", "DoneSelectTask", tutorial.DoneSelectTask);
        tutorial.tutoriallWeapon = Step(t, "TutorialWeapon", "Upgrade your weapons in the weapon tab", "DoneSelectWeapon", tutorial.DoneSelectWeapon);
        tutorial.tutorialBuyItem = Step(t, "TutorialBuyItem", "Buy boosts in the boost tab", "DoneSelectItem", tutorial.DoneSelectItem);
        tutorial.tutorialLucky = Step(t, "TutorialLucky", "Spin the lucky machine for gifts", "DoneSelectLucky", tutorial.DoneSelectLucky);
        tutorial.tutorialLoginGG = Step(t, "TutorialLoginGG", "Sign in to keep your score", "DoneLoginGG", tutorial.DoneLoginGG);
        tutorial.tutorialEquipGun = Step(t, "TutorialEquipGun", "Tap Equip on a gun to put it in the box", "DoneEquipGun", tutorial.DoneEquipGun);
        tutorial.tutorialSelectGun = Step(t, "TutorialSelectGun", "Tap a box to choose the gun it holds", "DoneSelectGun", tutorial.DoneSelectGun);
        return tutorial;
    }

    /// <summary>
    /// Creates one inactive tutorial stage holding a hint text and a single button that ends it.
    /// </summary>
    static GameObject Step(Transform parent, string name, string hint, string button, UnityAction done)
    {
        GameObject step = B.Obj(name, parent, false);
        B.Text("TxtHint", step.transform, hint);
        B.Button(button, step.transform, done);
        return step;
    }

    /// <summary>
    /// The map tab: six mission buttons (LevelData, their listeners added by ConfigDataForMission, and
    /// their task's settings) three to a page on a paged scroll view, the selection marker, the
    /// not-enough-stars notice and Play.
    /// </summary>
    static MapManager Map(Transform root, ShopUpgradeManager shop, TutorialMenu tutorial)
    {
        // An inactive tab panel holding a horizontal-only scroll view.
        MapManager map = B.Comp<MapManager>("PanelMap", root, false);
        B.SceneOnly(map);
        ScrollSnapRect scroll = B.Comp<ScrollSnapRect>("MapScroll", map.transform);
        scroll.horizontal = true;
        scroll.vertical = false;
        scroll.horizontalPages = 2;
        Transform content = B.Obj("MapContent", scroll.transform).transform;
        // Two pages of 800: the content moves one page between positions 0 and 1.
        scroll.content = content;
        scroll.scrollSize = new Vector2(800, 0);

        Sprite[] target = Sprites("Target", missionNames);
        Sprite[] mission = Sprites("Mission", missionNames);
        // bonus[i] is given to mission i. Mission 0 gets 100 and mission 5 gets 500.
        int[] bonus = { 100, 150, 200, 300, 400, 500 };
        // One enemy list per mission, with the enemy name and count. Mission 2, for example,
        // spawns 4, 3 and 3 of three zombie kinds.
        DataInitEnemy[][] enemies =
        {
            new[] { Enemy("Zombie1", 3), Enemy("Zombie2", 1) },
            new[] { Enemy("Zombie1", 2), Enemy("Dog", 2) },
            new[] { Enemy("Zombie1", 4), Enemy("Zombie2", 3), Enemy("Zombie3", 3) },
            new[] { Enemy("Zombie1", 2), Enemy("Zombie3", 1), Enemy("Dog", 1) },
            new[] { Enemy("Zombie2", 2), Enemy("Zombie3", 1), Enemy("Dog", 1) },
            new[] { Enemy("Zombie1", 1), Enemy("Zombie2", 1), Enemy("Zombie3", 2), Enemy("Dog", 2) }
        };
        map.listLevelData = new LevelData[6];
        for (int i = 0; i < 6; i++)
        {
            Button button = B.Button("Mission" + i, content, null);
            // Three buttons per 800-wide page, with y alternating by index parity. For example,
            // i=0 gives (-240, -50), i=2 gives (240, -50), i=3 gives (-240 + 800, 50) = (560, 50),
            // and i=5 gives (1040, 50).
            button.transform.localPosition = new Vector3(-240 + 240 * (i % 3) + 800 * (i / 3), i % 2 == 0 ? -50 : 50, 0);
            // Each button carries its own task settings. Mission 0 kills enemies, mission 1 is a
            // one-minute timer, mission 2 protects a person, and missions 3 to 5 are bosses with
            // bossIndex 0, 1 and 2.
            if (i == 0)
                button.gameObject.AddComponent<DataTaskKillEnemy>().killEnemy = new KillEnemy();
            else if (i == 1)
                button.gameObject.AddComponent<DataTaskTime>().taskTime = new ObjectTaskTime { minute = 1, seconds = 0 };
            else if (i == 2) // The person falls to any zombie's first hit, so it needs the player's guard.
                button.gameObject.AddComponent<DataTaskProtect>().protect = new Protect { hp = 5 };
            else
                button.gameObject.AddComponent<DataBoss>().boss = new Boss { bossIndex = i - 3 };
            // missionLevel is the button's index, 0 to 5, and also the slot it fills in
            // listLevelData.
            LevelData level = button.gameObject.AddComponent<LevelData>();
            level.missionLevel = i;
            level.imageTaskMission = B.Image("ImgTask", button.transform);
            level.startGroup = B.Obj("Stars", button.transform);
            // Three stars per mission, all starting with the "StarNone" sprite.
            level.listStar = new Image[3];
            for (int s = 0; s < 3; s++)
                level.listStar[s] = B.Image("Star" + s, level.startGroup.transform, "StarNone");
            level.sprStar = B.Sprite("Star");
            level.sprNoneStar = B.Sprite("StarNone");
            level.bonus = bonus[i];
            // All six levels share these two four-entry sprite arrays.
            level.listSprTarget = target;
            level.listSprMission = mission;
            level.listDataInitEnemy = enemies[i];
            map.listLevelData[i] = level;
        }

        // The selection marker is placed inside the scrolled content, so it moves with the mission
        // buttons.
        map.missionSelect = B.Image("MissionSelect", content).transform;
        map.imageLogoTaskCurrent = B.Image("LogoTaskCurrent", map.transform);
        map.notEnoughStar = B.Obj("NotEnoughStar", map.transform, false);
        map.txtNotEnoughStar = B.Text("TxtNotEnoughStar", map.notEnoughStar.transform);
        map.buttonPlay = B.Button("ButtonPlayMission", map.transform, shop.ButtonPlay);
        B.Button("ShowSelectMap", map.transform, () =>
        {
            tutorial.gameObject.SetActive(true);
            tutorial.ShowSelectMap();
        });
        return map;
    }

    /// <summary>
    /// Builds one spawn entry: an enemy name and how many of it the mission starts with.
    /// </summary>
    static DataInitEnemy Enemy(string name, int amount)
    {
        return new DataInitEnemy { nameEnemy = name, amount = amount };
    }

    /// <summary>
    /// The weapon and item boxes; the fourth weapon box starts under a lock that opens the gem unlock.
    /// </summary>
    static MyBoxManager MyBox(Transform root, Sprite[] weaponSprites, GameObject notEnough, Text txtYouNeed, Text txtName, Image img, TutorialMenu tutorial)
    {
        // Unlike the tab panels, the box manager starts active. It sits above the tabs in draw
        // order, with the not-enough panel moved above it after MyBox returns.
        MyBoxManager box = B.Comp<MyBoxManager>("MyBox", root);
        Transform t = box.transform;
        box.sprPress = B.Sprite("BoxPress");
        box.sprUnPress = B.Sprite("BoxUnPress");
        box.sprBox = B.Sprite("Bag");
        box.listSpriteWeapon = weaponSprites;
        box.btnChoseWeapon = B.Button("ChoseBoxWeapon", t, box.ChoseBoxweapon);
        box.btnChoseItem = B.Button("ChoseBoxItem", t, box.ChoseBoxItem);

        box.boxWeapon = B.Obj("BoxWeapon", t);
        box.listButton = new Button[4];
        box.listBoxWeapon = new Image[4];
        // All four slots start at -1, the same -1 that SlashScene gives every weapon's
        // indexBoxChose before GunCon is put in box 0.
        box.listDataWeapon = new[] { -1, -1, -1, -1 };
        for (int i = 0; i < 4; i++)
        {
            // A per-iteration copy, because a for loop's variable is shared by all iterations.
            // Without it, every lambda would read its final value, 4.
            int index = i;
            box.listButton[i] = B.Button("BoxWeapon" + i, box.boxWeapon.transform, () => box.ButtonWeaponEquip(index));
            // Every slot starts with the unpressed box sprite and a "None" weapon image.
            box.listButton[i].image.sprite = box.sprUnPress;
            box.listBoxWeapon[i] = B.Image("ImgWeapon", box.listButton[i].transform, "None");
        }
        // The lock is a child of the fourth box (index 3) and calls ShowButtonUnlockBox. The
        // unlock button it leads to is created inactive beside the boxes, with a price label
        // reading 20.
        box.btnLockWeaponBox4 = B.Button("LockWeaponBox4", box.listButton[3].transform, box.ShowButtonUnlockBox).gameObject;
        box.btnLockWeaponBox4.AddComponent<Cover>().over = box.listButton[3].gameObject;
        box.btnUnlockBox4 = B.Button("UnlockWeaponBox4", box.boxWeapon.transform, box.UnlockWeaponBox4, false).gameObject;
        B.Text("TxtPrice", box.btnUnlockBox4.transform, "20");

        // The item boxes start hidden, so the weapon boxes show first.
        box.boxItem = B.Obj("BoxItem", t, false);
        box.listBoxItem = new Image[4];
        box.listDataItem = new[] { -1, -1, -1, -1 };
        for (int i = 0; i < 4; i++)
        {
            // Copied for the same reason as in the weapon loop above.
            int index = i;
            Button slot = B.Button("BoxItem" + i, box.boxItem.transform, () => box.ButtonItemEquip(index));
            box.listBoxItem[i] = B.Image("ImgItem", slot.transform, "None");
        }
        // The item lock is a plain inactive object with no button of its own.
        box.btnUnlockItem4 = B.Obj("LockItemBox4", box.boxItem.transform, false);

        box.enoughPanel = notEnough;
        box.txtYouNeed = txtYouNeed;
        box.txtNameWeaponPanel = txtName;
        box.imgWeaponPanel = img;
        B.Button("ShowSelectGun", t, () =>
        {
            tutorial.gameObject.SetActive(true);
            tutorial.ShowSelectGun();
        });
        return box;
    }

    /// <summary>
    /// Builds a store panel from the kind. For example, "Coin" gives PanelIAPCoin with
    /// IAP_Coin_Pack_Free, then IAP_Coin_Pack_1 up to the pack count, then CloseIAPCoin. Pack
    /// numbers start at 1.
    /// </summary>
    static GameObject StorePanel(Transform root, string kind, UnityAction free, UnityAction[] packs)
    {
        GameObject panel = B.Obj("PanelIAP" + kind, root, false);
        panel.AddComponent<Cover>();
        B.Button("IAP_" + kind + "_Pack_Free", panel.transform, free);
        for (int i = 0; i < packs.Length; i++)
            B.Button("IAP_" + kind + "_Pack_" + (i + 1), panel.transform, packs[i]);
        CloseButton("CloseIAP" + kind, panel);
        return panel;
    }

    /// <summary>
    /// The quit dialog: its clips run in unscaled time; Close slides it out and switches it off, so
    /// that Escape can open it again.
    /// </summary>
    static GameObject QuitDialog(Transform root)
    {
        QuitGame quit = B.Comp<QuitGame>("PanelQuitGame", root, false);
        quit.gameObject.AddComponent<Cover>();
        // The animator is added here and stored in QuitGame's own field before the clips are
        // attached to it.
        quit.animator = quit.gameObject.AddComponent<Animator>();
        quit.animator.updateMode = AnimatorUpdateMode.UnscaledTime;
        B.Clip(quit.animator, "Open");
        // The event set by B.At switches the dialog off 0.3 seconds into Close.
        B.Clip(quit.animator, "Close", B.At(0.3f, () => quit.gameObject.SetActive(false)));
        B.Text("TxtQuit", quit.transform, "Do you want to quit?");
        B.Button("QuitYes", quit.transform, quit.ButtonYes);
        B.Button("QuitNo", quit.transform, quit.ButtonNo);
        return quit.gameObject;
    }
}

/// <summary>
/// What the editor does to a cloned card's On Click lists: each clone's buttons call that clone's
/// script. Also names them per weapon or boost ("Weapon2", "Weapon2Upgrade", "Weapon2Equip", "Boost1",
/// "Boost1Buy"), since the host clicks by name. Runs when the clone is first switched on, after its
/// weapon or boost was set.
/// </summary>
public class MenuCardButtons : MonoBehaviour
{
    /// <summary>
    /// Set only on the boost card. Weapon cards leave it empty, which is harmless because the
    /// weapon branch returns before this field is read.
    /// </summary>
    public GameObject buttonBuy;

    /// <summary>
    /// The object must carry either ObjectWeaponUI or BoostItem. The weapon check comes first, and
    /// any other object is treated as a boost card.
    /// </summary>
    void Awake()
    {
        ObjectWeaponUI weapon = GetComponent<ObjectWeaponUI>();
        if (weapon != null)
        {
            // The number is the enum's integer value, so the names follow the weapon type, not the
            // clone's position in the list.
            string name = "Weapon" + (int)weapon.weaponInfo.weaponType;
            Wire(gameObject, name, weapon.ButtonClickWeapon);
            Wire(weapon.buttonUnlock, name + "Upgrade", weapon.UpgradeItemWeapon);
            Wire(weapon.buttonEquip, name + "Equip", weapon.ButtonEquipWeaponToBox);
            return;
        }
        BoostItem boost = GetComponent<BoostItem>();
        string boostName = "Boost" + (int)boost.boostType;
        Wire(gameObject, boostName, boost.ClickElementBoostItem);
        Wire(buttonBuy, boostName + "Buy", boost.UpgradeBoostItem);
    }

    /// <summary>
    /// Renames the object and adds a new Button component, calling onClick when it is clicked. The
    /// images passed here have no button until this call.
    /// </summary>
    static void Wire(GameObject go, string name, UnityAction onClick)
    {
        go.name = name;
        go.AddComponent<Button>().onClick.AddListener(onClick);
    }
}
