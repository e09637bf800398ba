/*
 * Builds the Game scene's canvas in code and hands each piece to the script that uses it: the
 * UIManager, the game manager, the player, the weapon selector, the boosts panel and the briefing.
 * Buttons are bound to methods of the game manager, player, UIManager and weather manager passed
 * in, so those objects, and the player's bullet counter object, must exist before UI is called.
 * Helpers build the repeated shapes: sprite arrays named prefix plus name, animators that run in
 * unscaled time, panels that hide themselves at the end of a clip, and slot templates that other
 * scripts clone. SlotName then renames each clone after what it holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// The Game scene's UI: the HUD, the player's buttons, the weapon selector, the boosts panel, the task
/// counter and clock, and the panels (briefing, tutorial, pause, game over, mission complete, boss warning,
/// blood). Panels that run while time is stopped animate in unscaled time.
/// </summary>
public static partial class GameScene
{
    static GameObject UI(GameManager_Controll game, WeatherManager weather)
    {
        // The canvas is built switched off; GameScene.Build switches it on later, together with
        // the other scene roots.
        GameObject root = B.Obj("Canvas", null, false);
        Transform t = root.transform;
        UIManager ui = root.AddComponent<UIManager>();
        // The game manager keeps this reference to reach the HUD and panels.
        game.uiManager = ui;
        PlayerController player = game.player;

        GameObject hud = B.Obj("Hud", t);
        ui.imgAvatar = B.Image("Avatar", hud.transform);
        ui.imgHp = B.Image("HpBar", hud.transform);
        ui.imgPow = B.Image("PowBar", hud.transform);
        // The power bar starts empty.
        ui.imgPow.fillAmount = 0;
        ui.txtLevelPlayer = B.Text("TxtLevelPlayer", hud.transform);
        ui.txtCoin = B.Text("TxtCoin", hud.transform);
        ui.txtScore = B.Text("TxtScore", hud.transform);
        // The bullet counter lives on the player's object, not on the canvas; passing true to
        // GetComponentInChildren also finds components on inactive children.
        ui.txtAmountBullet = player.objTextAmountBullet.GetComponentInChildren<Text>(true);
        ui.imgBullet = player.objTextAmountBullet.GetComponentInChildren<SpriteRenderer>(true);
        // Holds one sprite per WeaponPlayer name, in the order Enum.GetNames returns them, e.g.
        // "Bullet" + the first name at index 0.
        ui.listSpriteBullet = Sprites("Bullet", Enum.GetNames(typeof(WeaponPlayer)));

        GameObject control = B.Obj("PlayerControl", t);
        Transform c = control.transform;
        ui.buttonPlayerControl = control;
        // Each direction gets a down button and an up button, so holding a direction is a down
        // call followed later by an up call.
        B.Button("ButtonDownMoveLeft", c, game.ButtonDownMoveLeft);
        B.Button("ButtonUpMoveLeft", c, game.ButtonUpMoveLeft);
        B.Button("ButtonDownMoveRight", c, game.ButtonDownMoveRight);
        B.Button("ButtonUpMoveRight", c, game.ButtonUpMoveRight);
        B.Button("ButtonGun", c, player.SwapGun);
        B.Button("ButtonHammer", c, player.SwapHammer);
        ui.buttonRotate = B.Button("ButtonRotate", c, player.PlayerRotate);
        B.Button("ButtonBuffHealth", c, game.ButtonBuffHealth);
        B.Button("ButtonPause", c, ui.ButtonPause);
        B.Button("ButtonItemSupport", c, ui.ButtonItemSupport);
        B.Button("ButtonWeather", c, weather.WeatherRandom);
        // These handlers need a drop type, so lambdas fix the argument.
        B.Button("ButtonDropAmmor25", c, () => game.itemDrop.PlayItem(TypeDrop.Ammor25));
        B.Button("ButtonDropAmmor50", c, () => game.itemDrop.PlayItem(TypeDrop.Ammor50));
        // The weapon selector is a child of the control group.
        game.uiChoseWeapon = WeaponChose(c);

        ui.infoTaskKillZombie = B.Obj("TaskKillCounter", t, false);
        // The kill counter is placed at a fixed world position of (-5, 3).
        ui.infoTaskKillZombie.transform.position = new Vector3(-5, 3, 0);
        ui.infoTaskKillZombie.AddComponent<Animator>();
        ui.txtTaskKillEnemy = B.Text("TxtTaskKillEnemy", ui.infoTaskKillZombie.transform);
        ui.infoTaskTime = B.Obj("TaskClock", t, false);
        ui.txtClock = B.Text("TxtClock", ui.infoTaskTime.transform);

        // The full-screen panels cover what was drawn before them; the briefing lies over the tutorial.
        ui.panelItem = BoostPanel(t);
        // Cover makes this panel block clicks on buttons drawn before it for as long as it is
        // active.
        game.tutorialInGame = B.Comp<TutorialInGame>("PanelTutorialInGame", t, false);
        game.tutorialInGame.gameObject.AddComponent<Cover>();
        B.Text("TxtTutorial", game.tutorialInGame.transform, "Hold D / A to walk, J to attack, K to take the gun or fire it");
        B.Button("ButtonTutorialDone", game.tutorialInGame.transform, game.tutorialInGame.ButtonDone);
        ui.panelIntroTask = IntroTask(t);
        // The boss warning plays as soon as it is switched on and hides itself after 3 seconds.
        ui.panelBossWarning = SelfHiding("PanelBossWarning", t, "Show", 3f, true);
        // Blood gets no default state, so it plays only when its clip is triggered, then hides
        // after 0.5 seconds.
        ui.blood = SelfHiding("BloodOverlay", t, "Show", 0.5f, false);

        ui.panelPause = B.Obj("PanelPause", t, false);
        ui.panelPause.AddComponent<Cover>();
        // Pausing stops time, so the pause panel animates in unscaled time to keep running.
        Animator pause = Unscaled(ui.panelPause);
        ui.panelPause.AddComponent<ResumeGame>().animator = pause;
        // A local copy, so the clip event's lambda captures the panel object itself.
        GameObject panelPause = ui.panelPause;
        // 0.3 seconds into Exit, the panel sends EventResumeGame to its own components and then
        // switches itself off.
        B.Clip(pause, "Exit", B.At(0.3f, () => { panelPause.SendMessage("EventResumeGame"); panelPause.SetActive(false); }));
        B.Button("ButtonResume", panelPause.transform, ui.ButtonResume);
        B.Button("ButtonPauseRetry", panelPause.transform, ui.ButtonRetry);
        B.Button("ButtonPauseQuit", panelPause.transform, ui.ButtonQuit);

        ui.panelGameOver = B.Obj("PanelGameOver", t, false);
        ui.panelGameOver.AddComponent<Cover>();
        B.Text("TxtGameOver", ui.panelGameOver.transform, "GAME OVER");
        B.Button("ButtonGameOverRetry", ui.panelGameOver.transform, ui.ButtonRetry);
        B.Button("ButtonGameOverQuit", ui.panelGameOver.transform, ui.ButtonQuit);

        MissionComplete complete = B.Comp<MissionComplete>("PanelMissionComplete", t, false);
        complete.gameObject.AddComponent<Cover>();
        B.Text("TxtMissionComplete", complete.transform, "MISSION COMPLETE");
        complete.textBonus = B.Text("TxtBonus", complete.transform);
        complete.aniBonus = B.Obj("BonusAnim", complete.transform, false);
        // Exactly three stars; ui.star1 to star3 and complete.listStar point to the same objects,
        // so showing a star through either shows it for both.
        complete.listStar = new GameObject[3];
        for (int i = 0; i < 3; i++)
            complete.listStar[i] = B.Image("Star" + (i + 1), complete.transform, "Star").gameObject;
        foreach (GameObject star in complete.listStar)
            star.SetActive(false);
        ui.star1 = complete.listStar[0];
        ui.star2 = complete.listStar[1];
        ui.star3 = complete.listStar[2];
        B.Button("ButtonCompleteRetry", complete.transform, ui.ButtonRetry);
        B.Button("ButtonCompleteQuit", complete.transform, ui.ButtonQuit);
        ui.panelMissionComplete = complete.gameObject;
        return root;
    }

    /// <summary>
    /// The result has the same length as names, and sprite i is named prefix + names[i]; an empty
    /// names array gives an empty array.
    /// </summary>
    static Sprite[] Sprites(string prefix, string[] names)
    {
        Sprite[] sprites = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++)
            sprites[i] = B.Sprite(prefix + names[i]);
        return sprites;
    }

    static Animator Unscaled(GameObject go)
    {
        Animator animator = go.AddComponent<Animator>();
        // Without unscaled time this animator would stop whenever the time scale is zero.
        animator.updateMode = AnimatorUpdateMode.UnscaledTime;
        return animator;
    }

    /// <summary>
    /// An inactive panel whose clip hides it at its end; shown on switching on (its default state) or
    /// when the script triggers the clip.
    /// </summary>
    static GameObject SelfHiding(string name, Transform parent, string clip, float time, bool onEnable)
    {
        GameObject go = B.Image(name, parent).gameObject;
        go.SetActive(false);
        // The clip's event at the given time switches the object off, so every run of the clip
        // ends with the panel hidden.
        Animator animator = B.Clip(go.AddComponent<Animator>(), clip, B.At(time, () => go.SetActive(false)));
        // With onEnable, the clip is the default state and starts each time the panel is switched
        // on; without it, the clip must be triggered.
        if (onEnable)
            animator.defaultState = clip;
        return go;
    }

    /// <summary>
    /// The weapon selector: the slot template that UIChoseWeapon clones for each equipped gun.
    /// </summary>
    static UIChoseWeapon WeaponChose(Transform parent)
    {
        UIChoseWeapon chose = B.Comp<UIChoseWeapon>("WeaponChose", parent);
        chose.content = B.Obj("WeaponContent", chose.transform).transform;
        chose.imgWeapon = B.Image("ImgWeaponCurrent", chose.transform);
        chose.txtAmountBullet = B.Text("TxtWeaponBullet", chose.transform);
        chose.listButtonWeapon = new List<GameObject>();
        chose.listChoseWeapon = new List<ChoseWeaponInGame>();
        B.Button("ButtonNextWeapon", chose.transform, chose.ButtonNextWeapon);

        // This slot is an inactive template under the content object; UIChoseWeapon clones it for
        // each gun and never shows the template itself.
        ChoseWeaponInGame slot = B.Comp<ChoseWeaponInGame>("WeaponSlot", chose.content, false);
        slot.imgBgWeapon = slot.gameObject.AddComponent<Image>();
        slot.sprUnChose = B.Sprite("SlotUnChose");
        slot.sprChose = B.Sprite("SlotChose");
        // A slot starts with the unselected background; sprChose is kept for when it is picked.
        slot.imgBgWeapon.sprite = slot.sprUnChose;
        slot.gameObject.AddComponent<Button>().onClick.AddListener(slot.ChoseWeapon);
        // Clones carry SlotName too, so each clone renames itself when it first wakes.
        slot.gameObject.AddComponent<SlotName>();
        slot.imgWeapon = B.Image("ImgWeapon", slot.transform);
        slot.txtBullet = B.Text("TxtBullet", slot.transform);
        // Each slot gets the full set of weapon sprites, named "Weapon" + each WeaponPlayer name,
        // to pick from.
        slot.listSpriteWeapon = Sprites("Weapon", Enum.GetNames(typeof(WeaponPlayer)));
        slot.uiChoseWeapon = chose;
        // The selector keeps the template so it can clone it.
        chose.objWeaponStruct = slot.gameObject;
        return chose;
    }

    /// <summary>
    /// The boosts panel: ChoseItemManagerInGame clones the frame for each boost the player owns.
    /// </summary>
    static GameObject BoostPanel(Transform parent)
    {
        ChoseItemManagerInGame items = B.Comp<ChoseItemManagerInGame>("PanelItem", parent, false);
        items.content = B.Obj("ItemContent", items.transform).transform;
        items.listSpriteItem = Sprites("Boost", Enum.GetNames(typeof(BoostType)));
        // No boost buttons yet; the list starts empty, not null.
        items.listButtonItem = new Button[0];

        // The frame is the inactive template that ChoseItemManagerInGame clones for each owned
        // boost.
        ChoseItemInGame frame = B.Comp<ChoseItemInGame>("ItemBoost", items.transform, false);
        frame.gameObject.AddComponent<Image>().sprite = B.Sprite("ItemFrame");
        frame.gameObject.AddComponent<Button>().onClick.AddListener(frame.FuncClick);
        frame.gameObject.AddComponent<SlotName>();
        frame.img = B.Image("ImgItem", frame.transform);
        frame.textAmount = B.Text("TxtAmount", frame.transform);
        items.itemObjectFrame = frame.gameObject;

        // The close button is made with no handler; the listener added below hides the whole
        // boosts panel through HideObject.
        Button close = B.Button("ButtonCloseItem", items.transform, null);
        HideObject hide = close.gameObject.AddComponent<HideObject>();
        hide.obj = items.gameObject;
        close.onClick.AddListener(hide.Hide);
        return items.gameObject;
    }

    /// <summary>
    /// The briefing: Open slides in and stops time, Close slides out and starts the mission.
    /// </summary>
    static GameObject IntroTask(Transform parent)
    {
        IntroTask intro = B.Comp<IntroTask>("PanelIntroTask", parent, false);
        GameObject go = intro.gameObject;
        go.AddComponent<Cover>();
        Transform t = go.transform;
        intro.animator = Unscaled(go);
        // Open plays the slide-in sound at once and stops time 0.5 seconds later, after the slide
        // has finished.
        B.Clip(intro.animator, "Open", B.At(0, () => go.SendMessage("PlaySoundSlideIn")), B.At(0.5f, () => go.SendMessage("PauseGame")));
        // Close runs in unscaled time, so it can finish while time is stopped; at 0.5 seconds it
        // starts the mission and then switches the panel off.
        B.Clip(intro.animator, "Close", B.At(0, () => go.SendMessage("PlaySoundSlideOut")),
            B.At(0.5f, () => { go.SendMessage("StartPlay"); go.SetActive(false); }));
        intro.txtDescription = B.Text("TxtDescription", t);

        // Four task blocks, one each for kill, time, protect and boss, are built switched off
        // under the briefing.
        InfoTaskKill kill = B.Comp<InfoTaskKill>("InfoTaskKill", t, false);
        kill.txtZombieAmount = B.Text("TxtZombieAmount", kill.transform);
        intro.infoTaskKill = kill.gameObject;
        InfoTaskTime time = B.Comp<InfoTaskTime>("InfoTaskTime", t, false);
        time.txtTime = B.Text("TxtTime", time.transform);
        intro.infoTaskTime = time.gameObject;
        intro.infoTaskProtect = B.Comp<InfoTaskProtect>("InfoTaskProtect", t, false).gameObject;
        InfoTaskBoss boss = B.Comp<InfoTaskBoss>("InfoTaskBoss", t, false);
        boss.imgBoss = B.Image("ImgBoss", boss.transform);
        // The boss sprites are named Boss1, Boss2 and Boss3.
        boss.listSpriteBoss = Sprites("Boss", new[] { "1", "2", "3" });
        intro.infoTaskBoss = boss.gameObject;
        B.Button("ButtonIntroOk", t, intro.ButtonOk);
        return go;
    }
}

/// <summary>
/// Names a slot that the game clones from its template (in-game weapon or boost) after what it holds, so
/// each clickable clone has its own name: "WeaponSlot" + weapon, "ItemBoost" + boost type.
/// </summary>
public class SlotName : MonoBehaviour
{
    /// <summary>
    /// Awake runs only when a clone first becomes active, so weaponInfo or dataBoostItem must be
    /// set before that happens; the inactive templates are never renamed.
    /// </summary>
    void Awake()
    {
        ChoseWeaponInGame weapon = GetComponent<ChoseWeaponInGame>();
        // Any object without ChoseWeaponInGame is taken to carry ChoseItemInGame.
        if (weapon != null)
            gameObject.name = "WeaponSlot" + weapon.weaponInfo.weaponType;
        else
            gameObject.name = "ItemBoost" + GetComponent<ChoseItemInGame>().dataBoostItem.boostType;
    }
}
