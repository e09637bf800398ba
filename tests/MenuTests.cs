/*
 * Drives the splash and menu scenes through text commands such as click, frames, press and show,
 * and checks the resulting UI, data singletons and PlayerPrefs. Tests that need saved state set
 * PlayerPrefs before calling ToMenu, so the menu reads those values when it starts. Small helpers
 * read the scene: Under searches the transform tree depth-first, In, Sprite and BoxSprite read
 * texts and sprite names, and Restart starts the host again with console output muted before
 * returning to the menu. Coin and gem figures in the assertions start from 100 coins and 5 gems,
 * as the boost test and the failed pack purchases show.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The splash and the menu: one test for each thing they do, then the rules they rest on.
/// </summary>
public class MenuTests : Play
{
    /// <summary>
    /// Shortcut to the shared DataGame singleton, so tests can read live balances such as gem
    /// alongside what the UI and PlayerPrefs show.
    /// </summary>
    static DataGame Data { get { return TSingleton<DataGame>.Instance; } }

    /// <summary>
    /// Indexes listWeaponInfo with the same number the scene objects use, so Weapon(2) is the data
    /// behind Weapon2, Weapon2Upgrade and Weapon2Equip.
    /// </summary>
    static WeaponInfo Weapon(int i) { return TSingleton<DataWeapon>.Instance.listWeaponInfo[i]; }

    /// <summary>
    /// The object of that name under an object of the scene (active or not), e.g. Under("Weapon1", "TxtLevel").
    /// </summary>
    static GameObject Under(string parent, string name)
    {
        // Resolves the parent by name, then searches only beneath it, so Weapon1's TxtLevel and
        // Weapon2's TxtLevel stay distinct even though the child names repeat.
        return Under(Find(parent).transform, name);
    }

    /// <summary>
    /// Depth-first, in child order: each child is checked by name before its own subtree, and the
    /// first match wins.
    /// </summary>
    static GameObject Under(Transform t, string name)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            // A child whose name matches is returned as is; otherwise the search descends into it.
            // The search walks transforms rather than looking objects up, so children that are
            // switched off are still found.
            GameObject go = c.gameObject.name == name ? c.gameObject : Under(c, name);
            if (go != null)
                return go;
        }
        // Null only after every child and every subtree has failed. Callers such as In then
        // dereference the result.
        return null;
    }

    static string In(string parent, string child) { return Under(parent, child).GetComponent<Text>().text; }

    static string Sprite(string name) { return Find(name).GetComponent<Image>().sprite.name; }

    /// <summary>
    /// A weapon box shows its weapon as the sprite of its first child. A sprite named "None" marks
    /// an empty box, as in BoxSprite(1) before anything is equipped.
    /// </summary>
    static string BoxSprite(int box) { return Find("BoxWeapon" + box).transform.GetChild(0).GetComponent<Image>().sprite.name; }

    static bool Interactable(string name) { return Find(name).GetComponent<Button>().interactable; }

    /// <summary>
    /// Starts the program again (PlayerPrefs from the file at path, or kept in memory for null) and goes to the menu.
    /// </summary>
    static void Restart(string path = null)
    {
        // The start writes to the console; output is swapped for TextWriter.Null only while the
        // start runs.
        TextWriter old = Console.Out;
        Console.SetOut(TextWriter.Null);
        // The finally block puts the old writer back even if the start throws, so later Run
        // output, which the tests search, is not lost.
        try { HostGame.Start(path); }
        finally { Console.SetOut(old); }
        // A restart lands on the splash, so the helper goes on to the menu so that callers can
        // assert on menu objects at once.
        ToMenu();
    }

    [Fact]
    public void SplashPlayOpensTheMenu()
    {
        // Before any command, the program sits on the splash scene; ToMenu is what moves it on.
        Assert.True(Shown("SlashScreen"));
        Assert.Contains("scene SlashScreen", Run("show"));
        ToMenu();
        Assert.Contains("scene Menu", Run("show"));
        Assert.False(Shown("SlashScreen"));
        Assert.True(Shown("Menu"));
    }

    [Fact]
    public void MenuStartShowsSavedMoneyAndScoreOnTheMapTabAndAsksForARatingOnTheFourthStart()
    {
        // These are written before ToMenu so the menu's first read finds them: 321 coins, 12 gems
        // and a score of 4567.
        PlayerPrefs.SetInt(Config.Coin, 321);
        PlayerPrefs.SetInt(Config.Gem, 12);
        PlayerPrefs.SetInt(Config.Score, 4567);
        ToMenu();
        Assert.Equal("321", TextOf("TxtCoin"));
        Assert.Equal("12", TextOf("TxtGem"));
        Assert.Equal("SCORE : 4567", TextOf("TxtScore"));
        Assert.True(Shown("PanelMap"));
        Assert.False(Shown("PanelWeapon"));
        Assert.False(Shown("PanelRateGame"));
        // The rate counter rises once per start. After the first menu and two restarts it reads 3,
        // and the panel is still hidden.
        Restart();
        Restart();
        Assert.False(Shown("PanelRateGame"));
        Assert.Equal(3, PlayerPrefs.GetInt(Config.CountRate));
        Restart();
        Assert.True(Shown("PanelRateGame"));
        // On the start that shows the prompt, the counter is reset to 0, so the panel returns only
        // after another round of starts.
        Assert.Equal(0, PlayerPrefs.GetInt(Config.CountRate));
        Run("click CloseRate");
        Assert.False(Shown("PanelRateGame"));
    }

    [Fact]
    public void ShopTabsAndPanelsSwitch()
    {
        ToMenu();
        // One frame passes after opening the weapon tab before anything is asserted; the weapon
        // list relies on that frame.
        Run("click ButtonWeapon", "frames 1");
        Assert.True(Shown("PanelWeapon") && Shown("PanelPlayerInfo") && Shown("Weapon5"));
        Assert.False(Shown("PanelMap") || Shown("MyBox"));
        Assert.Equal(Color.yellow, Find("ButtonWeapon").GetComponent<Image>().color);
        Run("click ButtonBoost", "frames 1");
        Assert.True(Shown("PanelBoost") && Shown("Boost3"));
        Assert.False(Shown("PanelWeapon"));
        Assert.Equal(Color.white, Find("ButtonWeapon").GetComponent<Image>().color);
        Run("click ButtonReward");
        Assert.True(Shown("PanelReward"));
        Assert.False(Shown("PanelBoost"));
        Run("click ButtonSelectMap");
        Assert.True(Shown("PanelMap") && Shown("MyBox"));
        Assert.False(Shown("PanelReward") || Shown("PanelPlayerInfo"));
        Run("click ButtonSetting");
        Assert.True(Shown("PanelSetting"));
        Assert.False(Shown("PanelMap"));
        // While the settings panel is open it covers the detail button, so the click reports what
        // blocked it and opens nothing; closing settings first lets the same click through.
        Assert.Contains("covered by PanelSetting", Run("click ButtonDetail"));
        Run("click CloseSetting", "click ButtonDetail");
        Assert.True(Shown("PanelDetail"));
        Run("click CloseDetail", "click ButtonIAPGem");
        Assert.True(Shown("PanelIAPGem"));
        Assert.False(Shown("PanelDetail"));
        Run("click CloseIAPGem", "click ButtonIAPCoin");
        Assert.True(Shown("PanelIAPCoin"));
        Run("click CloseIAPCoin");
        Assert.False(Shown("PanelIAPCoin"));
    }

    [Fact]
    public void WeaponsUpgradeWithCoinsAndUnlockWithGemsOrShowTheNotEnoughPanel()
    {
        ToMenu();
        // Weapon 1 starts at level 1. One upgrade from the 100 starting coins costs 50, which
        // leaves the 50 checked below, raises damage to 8 and sets the next price to 100.
        Run("click ButtonWeapon", "frames 1", "click Weapon1Upgrade");
        Assert.Equal("2", In("Weapon1", "TxtLevel"));
        Assert.Equal("8", In("Weapon1", "TxtDamage"));
        Assert.Equal("100", In("Weapon1", "TxtPrice"));
        Assert.Equal("StarOn", Under("Weapon1", "Star1").GetComponent<Image>().sprite.name);
        Assert.Equal("50", TextOf("TxtCoin"));
        Assert.Equal(50, PlayerPrefs.GetInt(Config.Coin));
        // The upgrade is saved at once as JSON under the weapon key, not only held in memory.
        Assert.Contains("\"level\":2", PlayerPrefs.GetString(Config.JsonWeapon));

        Assert.True(Shown("Lock"));
        // Weapon 2 is locked, so its upgrade button unlocks it instead. This spends all 5 starting
        // gems, hides its Lock and leaves it at level 1 with the status UPGRADE.
        Run("click Weapon2Upgrade");
        Assert.Equal("UPGRADE", In("Weapon2", "TxtStatus"));
        Assert.Equal("1", In("Weapon2", "TxtLevel"));
        Assert.False(Under("Weapon2", "Lock").activeSelf);
        Assert.Equal("0", TextOf("TxtGem"));
        Assert.Equal(0, PlayerPrefs.GetInt(Config.Gem));
        Assert.False(Weapon(2).isLock);

        // With 0 gems left, weapon 3's 10-gem unlock opens the not-enough panel with its sprite,
        // and its level stays 0.
        Run("click Weapon3Upgrade");
        Assert.True(Shown("PanelNotEnough"));
        Assert.Equal("You need 10 gems to complete your purchase", TextOf("TxtYouNeed"));
        Assert.Equal("WeaponAka", Sprite("ImgItem"));
        Assert.Equal(0, Weapon(3).level);
        Run("click ButtonCloseEnoughPanel");
        Assert.False(Shown("PanelNotEnough"));
    }

    [Fact]
    public void AWeaponIsEquippedIntoASlotAndTheFourthSlotUnlocksWithGems()
    {
        // 25 gems covers the 5-gem unlock of weapon 2 and then the 20-gem fourth box, which ends
        // at exactly 0.
        PlayerPrefs.SetInt(Config.Gem, 25);
        ToMenu();
        Run("click ButtonWeapon", "frames 1", "click Weapon2Upgrade", "click ButtonSelectMap");
        Assert.Equal("WeaponGunCon", BoxSprite(0));
        Assert.Equal("None", BoxSprite(1));
        // Clicking a box on the map jumps to the weapon panel with an equip button and marks the
        // box pressed; the next equip fills that box and returns to the map.
        Run("click BoxWeapon1");
        Assert.True(Shown("PanelWeapon") && Shown("Weapon2Equip"));
        Assert.Equal("BoxPress", Sprite("BoxWeapon1"));
        Run("click Weapon2Equip");
        Assert.True(Shown("PanelMap"));
        Assert.Equal("WeaponShotgun", BoxSprite(1));
        Assert.True(Weapon(2).isChose);
        Assert.Equal(1, Weapon(2).indexBoxChose);
        // The chosen box index is saved in the weapon JSON, which is what lets a restart restore
        // the slots.
        Assert.Contains("\"indexBoxChose\":1", PlayerPrefs.GetString(Config.JsonWeapon));

        // The first click on the locked box only reveals the unlock button; the second click pays
        // for it.
        Run("click LockWeaponBox4");
        Assert.True(Shown("UnlockWeaponBox4"));
        Run("click UnlockWeaponBox4");
        Assert.False(Shown("LockWeaponBox4") || Shown("UnlockWeaponBox4"));
        Assert.Equal(0, Data.gem);
        Assert.Equal("0", TextOf("TxtGem"));
        Assert.Equal(0, PlayerPrefs.GetInt(Config.Gem));
        // The unlocked box is remembered by a PlayerPrefs key of its own, which is checked only
        // for its presence.
        Assert.True(PlayerPrefs.HasKey(NameObject.WeaponBox4));
        // Equipping weapon 1 into box 3 takes it out of box 0, which becomes empty.
        Run("click BoxWeapon3", "click Weapon1Equip");
        Assert.Equal("WeaponGunCon", BoxSprite(3));
        Assert.Equal("None", BoxSprite(0));
    }

    [Fact]
    public void ABoostIsBoughtWithCoins()
    {
        ToMenu();
        Run("click ButtonBoost", "frames 1");
        Assert.Equal("Ammo 25%", In("Boost0", "TxtName"));
        Assert.Equal("1", In("Boost0", "TxtAmount"));
        Assert.Equal("100", In("Boost0", "TxtPrice"));
        // Boost 0 costs 100, the whole starting balance. The amount goes from 1 to 2, and the
        // saved JSON holds the boost's type, ratio and new amount.
        Run("click Boost0Buy");
        Assert.Equal("2", In("Boost0", "TxtAmount"));
        Assert.Equal("0", TextOf("TxtCoin"));
        Assert.Equal(0, PlayerPrefs.GetInt(Config.Coin));
        Assert.Equal(2, TSingleton<DataWeapon>.Instance.listDataBoostItem[0].amount);
        Assert.Contains("\"boostType\":0,\"ratio\":25,\"amount\":2", PlayerPrefs.GetString(Config.JsonWeapon));
        // The amount text plays its animation on purchase; the helper Find returns the first
        // TxtAmount it meets.
        Assert.Equal("Play", Find("TxtAmount").GetComponent<Animator>().state);
        Assert.False(Shown("PanelNotEnough"));
    }

    [Fact]
    public void AMissionIsChosenOnTheMapWithItsStarsLocksAndStarNeeds()
    {
        // A JSON round trip copies the mission, so editing a star does not change the live mission
        // data before it is saved.
        Mission saved = JsonUtility.FromJson<Mission>(JsonUtility.ToJson(Data.levelGame.mission));
        saved.listMissionStar[0].indexStar = 2;
        PlayerPrefs.SetString(Config.MissionStar, JsonUtility.ToJson(saved));
        // Saved state: mission 0 has 2 stars, and the highest unlocked mission is 1.
        PlayerPrefs.SetInt(Config.LevelGame, 1);
        ToMenu();
        // The unlocked mission is chosen at the start.
        Assert.Equal("TargetTime", Sprite("LogoTaskCurrent"));
        Assert.Equal(Find("Mission1").transform.position, Find("MissionSelect").transform.position);
        Assert.Equal("Star", Under("Mission0", "Star1").GetComponent<Image>().sprite.name);
        Assert.Equal("StarNone", Under("Mission0", "Star2").GetComponent<Image>().sprite.name);
        Assert.True(Under("Mission1", "Stars").activeSelf);
        Assert.False(Under("Mission2", "Stars").activeSelf);

        // Mission 3 needs 3 stars and only 2 are earned, so Play is disabled and the shortfall
        // text shows. Its task logo still switches to the boss.
        Run("click Mission3");
        Assert.False(Interactable("ButtonPlayMission"));
        Assert.Equal("Need 3 stars", TextOf("TxtNotEnoughStar"));
        Assert.Equal("TargetBoss", Sprite("LogoTaskCurrent"));
        // Mission 2 is beyond the unlocked level, so Play is disabled without the star message.
        Run("click Mission2");
        Assert.False(Interactable("ButtonPlayMission"));
        Assert.False(Shown("NotEnoughStar"));

        Run("click Mission0");
        Assert.True(Interactable("ButtonPlayMission"));
        Assert.Equal(Find("Mission0").transform.position, Find("MissionSelect").transform.position);
        // Choosing a mission loads its settings into the level data and the TaskManager: 4
        // enemies, a bonus of 100 and Zombie1 as the first enemy.
        Assert.Equal(0, Data.levelGame.missionLevel);
        Assert.Equal(4, Data.levelGame.enemyAmount);
        Assert.Equal(100, TaskManager.instance.bonus);
        Assert.Equal("Zombie1", TaskManager.instance.listDataInitEnemy[0].nameEnemy);
    }

    [Fact]
    public void TheLuckyMachineSpinsFreeThenForGemsAndPaysItsRewards()
    {
        ToMenu();
        Run("click ButtonReward");
        Assert.Equal("2", TextOf("TxtAmountFree"));
        UnityEngine.Random.InitState(0); // draws 79 of 0..109: the coin slot
        Run("click ButtonSpinFree");
        Assert.Equal("1", TextOf("TxtAmountFree"));
        // The free-spin count is saved as soon as the spin starts, going from 2 to 1, and the
        // button stays disabled until the wheel stops.
        Assert.Equal(1, PlayerPrefs.GetInt(Config.CardFree));
        Assert.False(Interactable("ButtonSpinFree"));
        // 320 frames is long enough for the wheel to stop and pay. The coin slot adds 200 to the
        // starting 100, for 300.
        Run("frames 320");
        Assert.Equal("Congratulation!", In("PanelNotification", "TxtNameType"));
        Assert.Equal("You got 200 coins", In("PanelNotification", "TxtDescription"));
        Assert.Equal("300", TextOf("TxtCoin"));
        Assert.Equal(300, PlayerPrefs.GetInt(Config.Coin));
        Assert.True(Interactable("ButtonSpinFree"));

        // With one free spin left, spinning it swaps the free button for the gem button. The gem
        // slot then pays 20 on top of the 5 starting gems.
        UnityEngine.Random.InitState(12); // draws 109: the gem slot
        Run("click HideNotification", "click ButtonSpinFree");
        Assert.False(Shown("ButtonSpinFree"));
        Assert.True(Shown("ButtonSpinGem"));
        Run("frames 320");
        Assert.Equal("You got 20 gems", In("PanelNotification", "TxtDescription"));
        Assert.Equal("25", TextOf("TxtGem"));

        // A gem spin costs 2 gems at the click, 25 to 23, before any reward is drawn.
        Run("click HideNotification", "click ButtonSpinGem");
        Assert.Equal("23", TextOf("TxtGem"));
        Assert.Equal(23, PlayerPrefs.GetInt(Config.Gem));
        Assert.False(Interactable("ButtonSpinGem"));
        Run("frames 320");
        Assert.True(Shown("PanelNotification"));
        Assert.True(Interactable("ButtonSpinGem"));

        // A spin cut off by leaving the tab spins again when the tab comes back, and pays.
        Run("click HideNotification", "click ButtonSpinGem", "frames 20", "click ButtonWeapon", "click ButtonReward");
        Assert.False(Interactable("ButtonSpinGem"));
        Run("frames 320");
        Assert.True(Shown("PanelNotification"));
        Assert.True(Interactable("ButtonSpinGem"));
    }

    [Fact]
    public void MusicAndSoundAreSwitchedOffAndOnInTheSettings()
    {
        ToMenu();
        // Fifty frames pass before settings open, and one after, so the sound manager and the
        // toggle texts are set up before they are read.
        Run("frames 50", "click ButtonSetting", "frames 1");
        Assert.Equal("ON", TextOf("TxtMusic"));
        Assert.Equal("ON", TextOf("TxtSound"));
        Assert.Equal(1f, SoundManager.Instance.audioSourceBgMusic.volume);
        Run("click ButtonMusic");
        Assert.Equal("OFF", TextOf("TxtMusic"));
        Assert.Equal(Color.gray, Find("ButtonMusic").GetComponent<Image>().color);
        // The default of 1 would be returned if nothing had been saved, so a 0 proves the toggle
        // wrote the value.
        Assert.Equal(0f, PlayerPrefs.GetFloat(Config.MusicVolume, 1));
        Assert.Equal(0f, SoundManager.Instance.audioSourceBgMusic.volume);
        Run("click ButtonSound");
        Assert.Equal("OFF", TextOf("TxtSound"));
        Assert.Equal(0f, PlayerPrefs.GetFloat(Config.SoundVolume, 1));
        Assert.Equal(0f, SoundManager.Instance.soundVolume);
        Run("click ButtonMusic");
        Assert.Equal("ON", TextOf("TxtMusic"));
        Assert.Equal(1f, SoundManager.Instance.audioSourceBgMusic.volume);
    }

    [Fact]
    public void TheMenuTutorialRunsStepByStepOnTheFirstStart()
    {
        ToMenu();
        // The two arrays pair by index: each step's panel closes through the done button at the
        // same position.
        string[] steps = { "SelectMap", "SelectTask", "Weapon", "BuyItem", "Lucky", "LoginGG" };
        string[] done = { "DoneSelectMap", "DoneSelectTask", "DoneSelectWeapon", "DoneSelectItem", "DoneSelectLucky", "DoneLoginGG" };
        for (int i = 0; i < steps.Length; i++)
        {
            Assert.True(Shown("Tutorial" + steps[i]), steps[i]);
            // The finished flag is written only after the last step, so quitting midway would
            // replay the tutorial.
            Assert.False(PlayerPrefs.HasKey(Config.TutorialMenu));
            Run("click " + done[i]);
            Assert.False(Shown("Tutorial" + steps[i]), steps[i]);
        }
        Assert.False(Shown("TutorialMenu"));
        Assert.True(PlayerPrefs.HasKey(Config.TutorialMenu));
        // Once the flag is saved, a fresh start skips the menu tutorial.
        Restart();
        Assert.False(Shown("TutorialMenu"));
    }

    [Fact]
    public void EscapeAsksToQuitNoClosesTheDialogAndYesQuits()
    {
        ToMenu();
        // Escape opens the quit dialog with its Open animation; No plays Close and hides the panel
        // within 20 frames without asking to quit.
        Run("press Escape");
        Assert.True(Shown("PanelQuitGame"));
        Assert.Equal("Open", Find("PanelQuitGame").GetComponent<Animator>().state);
        Run("click QuitNo");
        Assert.Equal("Close", Find("PanelQuitGame").GetComponent<Animator>().state);
        Run("frames 20");
        Assert.False(Shown("PanelQuitGame"));
        Assert.False(Engine.QuitRequested);
        Run("press Escape", "click QuitYes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PacksAddGemsAndCoinsOnlyWhenPaidAndTheFreePacksPayAfterTheVideo()
    {
        ToMenu();
        // The store fails purchases unless told to pay, so pack 1 adds nothing and a failure
        // notice shows.
        Run("click ButtonIAPGem", "click IAP_Gem_Pack_1");
        Assert.Equal("5", TextOf("TxtGem"));
        Assert.Equal(5, Data.gem);
        Assert.Equal("Purchase failed", In("PanelNotification", "TxtDescription"));
        // Marks only the next purchase as paid: pack 3 then adds 300, taking 5 to 305.
        UnityEngine.Purchasing.StandInStore.TestPayNextPurchase();
        Run("click HideNotification", "click IAP_Gem_Pack_3");
        Assert.False(Shown("PanelNotification"));
        Assert.Equal("305", TextOf("TxtGem"));
        // The free pack pays 20 after its video with no store payment, and the result is saved.
        Run("click IAP_Gem_Pack_Free");
        Assert.Equal("325", TextOf("TxtGem"));
        Assert.Equal(325, PlayerPrefs.GetInt(Config.Gem));

        // Coin pack 2 fails like the first gem pack, leaving 100 coins and a notice. The paid pack
        // 4 adds 7000 and the free one 200.
        Run("click CloseIAPGem", "click ButtonIAPCoin", "click IAP_Coin_Pack_2");
        Assert.Equal("100", TextOf("TxtCoin"));
        Assert.True(Shown("PanelNotification"));
        UnityEngine.Purchasing.StandInStore.TestPayNextPurchase();
        Run("click HideNotification", "click IAP_Coin_Pack_4");
        Assert.Equal("7100", TextOf("TxtCoin"));
        Run("click IAP_Coin_Pack_Free");
        Assert.Equal("7300", TextOf("TxtCoin"));
        Assert.Equal(7300, PlayerPrefs.GetInt(Config.Coin));
        Assert.Equal("325", TextOf("TxtGem"));
    }

    [Fact]
    public void TheLoginButtonSignsIn()
    {
        ToMenu();
        // Signing in reports success, and the Social API is switched to the Play Games platform
        // with an authenticated local user.
        Assert.Contains("Login Success!", Run("click ButtonLogin"));
        Assert.IsType<GooglePlayGames.PlayGamesPlatform>(Social.Active);
        Assert.True(Social.localUser.authenticated);
    }

    [Fact]
    public void ProgressIsKeptAcrossRestarts()
    {
        // A unique temporary file, so runs never share saved progress.
        string path = Path.Combine(Path.GetTempPath(), "menu-progress-" + Guid.NewGuid().ToString("N") + ".json");
        try
        {
            Restart(path);
            // Finishing the tutorial and upgrading weapon 1 leaves 50 coins, which must survive
            // the restart.
            Run("click DoneSelectMap", "click DoneSelectTask", "click DoneSelectWeapon", "click DoneSelectItem",
                "click DoneSelectLucky", "click DoneLoginGG", "click ButtonWeapon", "frames 1", "click Weapon1Upgrade");
            // A restart loads the file alone: what was in memory is gone.
            Restart(path);
            Assert.Equal("50", TextOf("TxtCoin"));
            Assert.False(Shown("TutorialMenu"));
            // Unlocking weapon 2 spends the 5 gems; equipping it into box 1 is then checked after
            // another restart.
            Run("click ButtonWeapon", "frames 1", "click Weapon2Upgrade", "click ButtonSelectMap", "click BoxWeapon1",
                "click Weapon2Equip");
            Restart(path);
            Assert.Equal("50", TextOf("TxtCoin"));
            Assert.Equal("0", TextOf("TxtGem"));
            Assert.False(Shown("TutorialMenu"));
            Assert.Equal("WeaponShotgun", BoxSprite(1));
            Run("click ButtonWeapon", "frames 1");
            Assert.Equal("2", In("Weapon1", "TxtLevel"));
            Assert.Equal("1", In("Weapon2", "TxtLevel"));
        }
        finally
        {
            // PlayerPrefs goes back to memory before the file is deleted, so later tests do not
            // write to a removed file.
            PlayerPrefs.FilePath = null;
            File.Delete(path);
        }
    }

    // Rules.
    [Fact]
    public void ShortfallsShowWhatIsMissingChargeNothingAndGetMoreOpensTheStoreOfWhatIsMissing()
    {
        // 30 coins and 8 gems are each short of the prices used below, so every purchase here
        // fails.
        PlayerPrefs.SetInt(Config.Coin, 30);
        PlayerPrefs.SetInt(Config.Gem, 8);
        ToMenu();
        Run("click ButtonWeapon", "frames 1", "click Weapon1Upgrade");
        // The upgrade costs 50, and 50 minus 30 gives the 20 shown. Weapon 1's level stays 1.
        Assert.Equal("You need 20 coins to complete your purchase", TextOf("TxtYouNeed"));
        Assert.Equal("WeaponGunCon", Sprite("ImgItem"));
        Assert.Equal(1, Weapon(1).level);
        // Get More after a coin shortfall closes the panel and opens the coin store.
        Run("click ButtonGetMore");
        Assert.False(Shown("PanelNotEnough"));
        Assert.True(Shown("PanelIAPCoin"));

        // Boost 3 costs 200, so the boost wording shows a shortfall of 200 minus 30, which is 170,
        // and the amount stays 1.
        Run("click CloseIAPCoin", "click ButtonBoost", "frames 1", "click Boost3Buy");
        Assert.Equal("Health 50%", In("PanelNotEnough", "TxtName"));
        Assert.Equal("You need 170 coin to buy", TextOf("TxtYouNeed"));
        Assert.Equal("BoostHealth50", Sprite("ImgItem"));
        Assert.Equal("1", In("Boost3", "TxtAmount"));

        // The fourth box costs 20 gems, so with 8 gems the shortfall is 12. The box stays locked,
        // and neither balance changes.
        Run("click ButtonCloseEnoughPanel", "click ButtonSelectMap", "click LockWeaponBox4", "click UnlockWeaponBox4");
        Assert.Equal("Bag", In("PanelNotEnough", "TxtName"));
        Assert.Equal("You need 12 gems to complete your Unlock", TextOf("TxtYouNeed"));
        Assert.True(Shown("LockWeaponBox4"));
        Assert.False(PlayerPrefs.HasKey(NameObject.WeaponBox4));
        Assert.Equal(30, PlayerPrefs.GetInt(Config.Coin));
        Assert.Equal(8, Data.gem);
        Run("click ButtonGetMore");
        Assert.True(Shown("PanelIAPGem"));

        // The panel remembers what was missing last: after a gem shortfall, a new coin shortfall
        // sends Get More to the coin store again.
        Run("click CloseIAPGem", "click ButtonWeapon", "frames 1", "click Weapon1Upgrade", "click ButtonGetMore");
        Assert.True(Shown("PanelIAPCoin"));
        // Weapon 3's unlock costs 10 gems, so 8 gems leaves a shortfall of 2.
        Run("click CloseIAPCoin", "click ButtonWeapon", "frames 1", "click Weapon3Upgrade");
        Assert.Equal("You need 2 gems to complete your purchase", TextOf("TxtYouNeed"));
        Run("click ButtonGetMore");
        Assert.True(Shown("PanelIAPGem"));
    }

    [Fact]
    public void AWeaponStopsAtLevelFiveAndLosesItsUpgradeButton()
    {
        PlayerPrefs.SetInt(Config.Coin, 1000);
        ToMenu();
        // Four upgrades take weapon 1 from level 1 to the top level of 5 and spend 750 of the 1000
        // coins, leaving 250.
        Run("click ButtonWeapon", "frames 1", "click Weapon1Upgrade", "click Weapon1Upgrade", "click Weapon1Upgrade",
            "click Weapon1Upgrade");
        Assert.Equal("5", In("Weapon1", "TxtLevel"));
        Assert.Equal("15", In("Weapon1", "TxtDamage"));
        Assert.Equal("150", In("Weapon1", "TxtBullet"));
        Assert.Equal("StarOn", Under("Weapon1", "Star4").GetComponent<Image>().sprite.name);
        Assert.Equal("250", TextOf("TxtCoin"));
        Assert.False(Shown("Weapon1Upgrade"));
        // Leaving the tab and coming back rebuilds the list; the button stays hidden for the maxed
        // weapon only.
        Run("click ButtonBoost", "click ButtonWeapon");
        Assert.False(Shown("Weapon1Upgrade"));
        Assert.True(Shown("Weapon0Upgrade"));
        Assert.Equal(5, Weapon(1).level);
    }

    [Fact]
    public void EachWeaponSitsInOneBoxAndLockedWeaponsCannotBeEquipped()
    {
        ToMenu();
        // From the map, box 2 opens a filtered weapon list: weapon 0 is hidden, and locked weapon
        // 3 shows neither equip nor upgrade.
        Run("click BoxWeapon2");
        Assert.False(Shown("Weapon0"));
        Assert.False(Shown("Weapon3Equip") || Shown("Weapon3Upgrade"));
        // A weapon sits in one box only, so equipping weapon 1 into box 2 empties box 0.
        Run("click Weapon1Equip");
        Assert.Equal("None", BoxSprite(0));
        Assert.Equal("WeaponGunCon", BoxSprite(2));
        Assert.Equal(2, Weapon(1).indexBoxChose);

        Run("click ButtonWeapon", "frames 1");
        Assert.True(Shown("Weapon0") && Shown("PanelPlayerInfo"));
        // Putting weapon 2 into box 2 displaces weapon 1, which drops to not chosen with index -1.
        Run("click Weapon2Upgrade", "click ButtonSelectMap", "click BoxWeapon2", "click Weapon2Equip");
        Assert.Equal("WeaponShotgun", BoxSprite(2));
        Assert.False(Weapon(1).isChose);
        Assert.Equal(-1, Weapon(1).indexBoxChose);
        Assert.Equal(2, Weapon(2).indexBoxChose);
        // The restart checks that the saved JSON, not memory, keeps this layout.
        Restart();
        Assert.Equal("None", BoxSprite(0));
        Assert.Equal("WeaponShotgun", BoxSprite(2));
    }

    [Fact]
    public void TheLuckyDrawIsWeightedAndAGemSpinNeedsTwoGems()
    {
        // No free spins are left, so only the gem button shows, and each spin takes 2 of the 5
        // starting gems.
        PlayerPrefs.SetInt(Config.CardFree, 0);
        ToMenu();
        Run("click ButtonReward");
        Assert.False(Shown("ButtonSpinFree"));
        // Slot 0 (weight 30) takes draws 0 to 29, slot 1 (weight 20) draws 30 to 49.
        UnityEngine.Random.InitState(24); // draws 29
        Run("click ButtonSpinGem", "frames 320");
        Assert.Equal("You got 1 item redure 25% ammor", In("PanelNotification", "TxtDescription"));
        UnityEngine.Random.InitState(47); // draws 30
        Run("click HideNotification", "click ButtonSpinGem", "frames 320");
        Assert.Equal("You got 1 item redure 50% ammor", In("PanelNotification", "TxtDescription"));
        // Two spins leave 1 gem, and the boost rewards leave coins at 100.
        Assert.Equal(1, Data.gem);
        Assert.Equal("100", TextOf("TxtCoin"));

        // One gem is below the spin price: a Sorry notice shows, the button stays enabled, and the
        // saved gem count is unchanged.
        Run("click HideNotification", "click ButtonSpinGem");
        Assert.Equal("Sorry!", In("PanelNotification", "TxtNameType"));
        Assert.Equal("You not enough gems", In("PanelNotification", "TxtDescription"));
        Assert.True(Interactable("ButtonSpinGem"));
        Assert.Equal(1, PlayerPrefs.GetInt(Config.Gem));
    }

    [Fact]
    public void RateOpensTheStorePageAndNeverStopsThePrompt()
    {
        // A counter of 3 makes this start show the rate prompt.
        PlayerPrefs.SetInt(Config.CountRate, 3);
        ToMenu();
        Assert.True(Shown("PanelRateGame"));
        Assert.Contains("OpenURL: market://", Run("click ButtonRate"));
        Run("click ButtonNeverRate");
        // The counter is set back to 3, so the hidden prompt on the restart comes from Never, not
        // from the counter.
        PlayerPrefs.SetInt(Config.CountRate, 3);
        Restart();
        Assert.False(Shown("PanelRateGame"));
        Assert.Equal(3, PlayerPrefs.GetInt(Config.CountRate));
    }

    [Fact]
    public void SavedVolumesAreShownAndUsedOnTheNextStart()
    {
        // Saved volumes are read at start: music off and sound on, with the music still playing at
        // volume 0.
        PlayerPrefs.SetFloat(Config.MusicVolume, 0);
        PlayerPrefs.SetFloat(Config.SoundVolume, 1);
        ToMenu();
        Run("frames 50", "click ButtonSetting", "frames 1");
        Assert.Equal("OFF", TextOf("TxtMusic"));
        Assert.Equal("ON", TextOf("TxtSound"));
        Assert.StartsWith("MenuMusic", SoundManager.Instance.audioSourceBgMusic.clip.name);
        Assert.True(SoundManager.Instance.audioSourceBgMusic.isPlaying);
        Assert.Equal(0f, SoundManager.Instance.audioSourceBgMusic.volume);
        Run("click ButtonMusic");
        Assert.Equal("ON", TextOf("TxtMusic"));
        Assert.Equal(1f, PlayerPrefs.GetFloat(Config.MusicVolume));
        Assert.Equal(1f, SoundManager.Instance.audioSourceBgMusic.volume);
    }

    [Fact]
    public void TheEquipHintShowsUntilAWeaponIsEquippedAndTheSideStepsCloseTheTutorial()
    {
        // Any saved value marks the menu tutorial done; it is compared as "exist" at the end.
        PlayerPrefs.SetString(Config.TutorialMenu, "exist");
        ToMenu();
        Assert.False(Shown("TutorialMenu"));
        // Until a weapon is equipped, opening a box shows the equip hint again after it has been
        // closed.
        Run("click BoxWeapon1");
        Assert.True(Shown("TutorialEquipGun"));
        Run("click DoneEquipGun");
        Assert.False(Shown("TutorialMenu"));
        Run("click ButtonSelectMap", "click BoxWeapon1");
        Assert.True(Shown("TutorialEquipGun"));
        // Equipping a weapon saves its own tutorial key, and after that the hint stops showing.
        Run("click DoneEquipGun", "click Weapon1Equip", "click BoxWeapon2");
        Assert.True(PlayerPrefs.HasKey(Config.TutorialEquipWeapon));
        Assert.False(Shown("TutorialMenu"));

        // These buttons open single tutorial panels on demand without touching the saved menu
        // flag.
        Run("click ShowSelectGun");
        Assert.True(Shown("TutorialSelectGun"));
        Run("click DoneSelectGun");
        Assert.False(Shown("TutorialMenu"));
        Run("click ButtonSelectMap", "click ShowSelectMap");
        Assert.True(Shown("TutorialSelectMap"));
        Assert.Equal("exist", PlayerPrefs.GetString(Config.TutorialMenu));
    }
}
