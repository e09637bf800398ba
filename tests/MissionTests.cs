using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The four tasks to the helicopter and mission complete, dying, pause, and the rules
/// they rest on (stars, unlocking, the clock, the kill counter, the boss's entry).
/// </summary>
public class MissionTests : Play
{
    const string Ad = "Interstitial ad shown";

    static GameObject Enemy()
    {
        foreach (string name in new[] { "Zombie1", "Zombie2", "Zombie3", "Dog", "Boss1", "Boss2", "Boss3" })
            if (Find(name) != null)
                return Find(name);
        return null;
    }

    /// <summary>
    /// With the hammer out: walks up to the nearest enemy and swings, for at most that many frames or until
    /// the condition holds.
    /// </summary>
    static void Fight(int frames, Func<bool> until)
    {
        Run("click ButtonHammer");
        for (int f = 0; f < frames && !until(); f += 20)
        {
            GameObject enemy = Enemy();
            if (enemy == null)
            {
                Run("frames 20");
                continue;
            }
            float dx = enemy.transform.position.x - Find("Player").transform.position.x;
            string key = dx < 0 ? "A" : "D";
            if (Math.Abs(dx) > 1.1f)
                Run("hold " + key, "frames 19", "release " + key);
            else
                Run("press " + key, "press J", "frames 18");
        }
    }

    /// <summary>
    /// Keeps two units ahead of the protected person and swings at the live enemy nearest that spot, for at
    /// most that many frames or until the person is through its gate.
    /// </summary>
    static void Defend(int frames)
    {
        Run("click ButtonHammer");
        for (int f = 0; f < frames && Shown("People"); f += 10)
        {
            float person = Find("People").transform.position.x, x = PlayerX();
            GameObject enemy = Alive().OrderBy(e => Math.Abs(e.transform.position.x - person - 2)).FirstOrDefault();
            float spot = enemy != null && Math.Abs(enemy.transform.position.x - person) < 6 ? enemy.transform.position.x : person + 2;
            string key = spot < x ? "A" : "D";
            if (enemy != null && Math.Abs(enemy.transform.position.x - x) < 1.1f)
                Run(enemy.transform.position.x < x ? "press A" : "press D", "press J", "frames 8");
            else if (Math.Abs(spot - x) > 0.5f)
                Run("hold " + key, "frames 9", "release " + key);
            else
                Run("frames 10");
        }
    }

    /// <summary>
    /// Runs frames until the condition holds, at most that many.
    /// </summary>
    static void Wait(int frames, Func<bool> until)
    {
        for (int f = 0; f < frames && !until(); f++)
            Run("frames 1");
    }

    static float PlayerX()
    {
        return Find("Player").transform.position.x;
    }

    static float HpBar()
    {
        return Find("HpBar").GetComponent<Image>().fillAmount;
    }

    /// <summary>
    /// The saved star record of a mission.
    /// </summary>
    static int Stars(int mission)
    {
        return JsonUtility.FromJson<Mission>(PlayerPrefs.GetString(Config.MissionStar)).listMissionStar[mission].indexStar;
    }

    /// <summary>
    /// From the landed helicopter: walks into it until the mission complete panel shows.
    /// </summary>
    static void Board()
    {
        string key = PlayerX() < Find("HelicopterGate").transform.position.x ? "D" : "A";
        Run("hold " + key);
        Wait(1500, () => Shown("PanelMissionComplete"));
        Run("release " + key);
    }

    [Fact]
    public void KillTaskCallsTheHelicopterAndCompletesTheMission()
    {
        ToMission(0);
        Assert.Equal("4", TextOf("TxtTaskKillEnemy"));
        Fight(6000, () => Shown("HelicopterGate"));
        Assert.False(Shown("TaskKillCounter"));
        Board();
        int coin = DataGame.Instance.coin;
        Assert.False(Shown("Star1"));
        Run("frames 150");
        Assert.True(Shown("Star3"));
        Assert.Equal("+100", TextOf("TxtBonus"));
        Assert.Equal(coin + 100, DataGame.Instance.coin);
        Assert.Equal(coin + 100, PlayerPrefs.GetInt(Config.Coin));
        Assert.Equal(1, PlayerPrefs.GetInt(Config.LevelGame));
        Assert.Equal(3, Stars(0));

        Run("click ButtonCompleteQuit", "frames 10", "click Mission1");
        Assert.Contains("Stars", Run("show Mission1"));
        Assert.Contains("ButtonPlayMission img:ButtonPlayMission [button]", Run("show ButtonPlayMission"));
    }

    [Fact]
    public void TimeTaskCountsDownToTheHelicopter()
    {
        PlayerPrefs.SetInt(Config.LevelGame, 1);
        ToMission(1);
        // 1:0, then the minute is borrowed: 0:59, 0:58.
        Assert.Equal("1:0", TextOf("TxtClock"));
        Run("frames 20");
        Assert.Equal("0:59", TextOf("TxtClock"));
        Run("frames 50");
        Assert.Equal("0:58", TextOf("TxtClock"));
        Fight(3000, () => TextOf("TxtClock") == "0:1");
        Assert.False(Shown("Helicopter"));
        Fight(600, () => Shown("HelicopterGate"));
        Assert.True(Shown("HelicopterGate"));
        Assert.False(Shown("TaskClock"));
        Assert.Equal("0:0", GameManager_Controll.Instance.uiManager.txtClock.text);
    }

    [Fact]
    public void ProtectedPersonWalksToTheGateAndCallsTheHelicopter()
    {
        PlayerPrefs.SetInt(Config.LevelGame, 2);
        ToMenu();
        UnityEngine.Random.InitState(6);
        ToMission(2);
        PepeolCareControl person = Find("People").GetComponent<PepeolCareControl>();
        float x = person.transform.position.x;
        Run("frames 50");
        Assert.True(person.transform.position.x > x + 0.9f);
        // The player fights off the zombies, so none reaches the person on its way.
        Defend(1200);
        Assert.False(Shown("People"));
        Assert.Equal(5, person.hp);
        Assert.True(Shown("Helicopter"));
        Wait(400, () => Shown("HelicopterGate"));
        Assert.True(Shown("HelicopterGate"));
    }

    [Fact]
    public void PersonAtZeroHpEndsTheGame()
    {
        PlayerPrefs.SetInt(Config.LevelGame, 2);
        ToMenu();
        // Left undefended, the person falls to the first zombie that meets it.
        UnityEngine.Random.InitState(6);
        ToMission(2);
        Wait(1000, () => Shown("PanelGameOver"));
        Assert.Contains("fill:0", Run("show HpPeopleFill"));
        Assert.True(Shown("PanelGameOver"));
    }

    [Theory]
    [InlineData(3, "Boss1")]
    [InlineData(5, "Boss3")]
    public void BossTaskEndsWithTheBossDeath(int mission, string boss)
    {
        PlayerPrefs.SetInt(Config.LevelGame, mission);
        ToMission(mission);
        IntroTask briefing = GameManager_Controll.Instance.uiManager.panelIntroTask.GetComponent<IntroTask>();
        Assert.Equal(boss, briefing.infoTaskBoss.GetComponent<InfoTaskBoss>().imgBoss.sprite.name);
        Fight(3000, () => Shown(boss));
        Assert.True(Shown(boss));
        Assert.True(Shown("GateBoss"));
        // Its hp bar goes when it dies; the helicopter comes a few seconds later.
        Fight(3000, () => !Run("show " + boss).Contains("GroundHp"));
        Assert.True(Shown(boss));
        Assert.False(Shown("Helicopter"));
        // Dead, it no longer moves (the third boss no longer flies up and drops) until it is gone.
        Transform root = Find(boss).transform;
        Transform body = Enumerable.Range(0, root.childCount).Select(root.GetChild).First(c => c.name == "Body");
        Vector3 at = body.position;
        Wait(400, () => !Shown(boss));
        Assert.False(Shown(boss));
        Assert.Equal(at, body.position);
        Fight(1000, () => Shown("HelicopterGate"));
        Assert.True(Shown("HelicopterGate"));
        Board();
        Assert.True(Shown("PanelMissionComplete"));
        Assert.Equal(mission + 1, PlayerPrefs.GetInt(Config.LevelGame));
    }

    [Fact]
    public void BossComesOnlyAfterTheRegularEnemiesWithAWarning()
    {
        PlayerPrefs.SetInt(Config.LevelGame, 3);
        ToMission(3);
        // Killing none: only the first enemy is let in, so no boss.
        Run("frames 750");
        Assert.False(Shown("PanelBossWarning"));
        Assert.False(Shown("Boss1"));
        bool warned = false;
        Fight(3000, () =>
        {
            warned |= Shown("PanelBossWarning");
            return Shown("Boss1");
        });
        Assert.True(warned);
        Assert.True(Shown("Boss1"));
        // Out of its range, the boss walks toward the player on its left.
        Run("hold A", "frames 100", "release A");
        float x = Find("Boss1").transform.position.x;
        Run("frames 50");
        Assert.True(Find("Boss1").transform.position.x < x - 0.5f);
    }

    [Fact]
    public void DyingShowsGameOverAndTheInterstitial()
    {
        ToMission(0);
        // The bites of 5 take the 100 hp to exactly 0, and that bite kills.
        Wait(4000, () => PlayerController.Instance.hp <= 0);
        Assert.Equal(0, PlayerController.Instance.hp);
        Assert.True(PlayerController.Instance.isDie);
        string printed = "";
        for (int f = 0; f < 4000 && !Shown("PanelGameOver"); f += 50)
            printed += Run("frames 50");
        Assert.True(Shown("PanelGameOver"));
        Assert.Contains(Ad, printed);
        Assert.Contains("fill:0", Run("show HpBar"));
        float x = PlayerX();
        Run("hold D", "frames 50", "release D");
        Assert.Equal(x, PlayerX());
    }

    [Fact]
    public void NoInterstitialOnceAdsAreRemoved()
    {
        PlayerPrefs.SetString(Config.RemoveAds, "true");
        ToMission(0);
        string printed = "";
        for (int f = 0; f < 4000 && !Shown("PanelGameOver"); f += 50)
            printed += Run("frames 50");
        Assert.True(Shown("PanelGameOver"));
        Assert.DoesNotContain(Ad, printed);
    }

    [Fact]
    public void PauseResumeRetryAndQuit()
    {
        ToMenu();
        Run("click Mission0", "click ButtonPlayMission", "frames 10", "click ButtonIntroOk", "frames 60");
        // Escape does nothing until the in-game tutorial's done button.
        Assert.DoesNotContain(Ad, Run("press Escape", "frames 5"));
        Assert.False(Shown("PanelPause"));
        Run("click ButtonTutorialDone");
        Assert.Contains(Ad, Run("press Escape"));
        Assert.True(Shown("PanelPause"));
        float x = PlayerX();
        Run("hold D", "frames 25", "release D");
        Assert.Equal(x, PlayerX());

        Run("click ButtonResume", "frames 20");
        Assert.False(Shown("PanelPause"));
        Run("hold D", "frames 25", "release D");
        Assert.True(PlayerX() > x + 0.5f);

        Run("press Escape", "click ButtonPauseRetry", "frames 10");
        Assert.True(Shown("PanelIntroTask"));
        Assert.Equal(0, PlayerX());
        Run("click ButtonIntroOk", "frames 60", "press Escape", "click ButtonPauseQuit", "frames 10");
        Assert.StartsWith("scene Menu", Run("show"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void StarsFollowTheHpRatioAndKeepTheBetterRecord()
    {
        ToMenu();
        UnityEngine.Random.InitState(3);
        ToMission(0);
        // Zombie1 hits for 5; S saves the stars of the current hp; each heal gives 20.
        Wait(3000, () => HpBar() <= 0.5f);
        Run("press S");
        Assert.Equal(1, Stars(0));
        Run("click ButtonBuffHealth", "click ButtonBuffHealth");
        Wait(1000, () => HpBar() <= 0.75f);
        Run("press S");
        Assert.Equal(2, Stars(0));
        Wait(1000, () => HpBar() <= 0.5f);
        Run("press S");
        Assert.Equal(2, Stars(0));
        Run("click ButtonBuffHealth", "click ButtonBuffHealth", "click ButtonBuffHealth", "press S");
        Assert.Equal(3, Stars(0));
    }

    [Fact]
    public void OnlyTheHighestUnlockedMissionUnlocksTheNext()
    {
        PlayerPrefs.SetInt(Config.LevelGame, 2);
        ToMission(0);
        Fight(6000, () => Shown("HelicopterGate"));
        Board();
        Assert.True(Shown("PanelMissionComplete"));
        Assert.Equal(2, PlayerPrefs.GetInt(Config.LevelGame));
    }

    [Fact]
    public void KillCounterCountsKillsDownAndStopsAtZero()
    {
        ToMission(0);
        int score = DataGame.Instance.score;
        Fight(2000, () => TextOf("TxtTaskKillEnemy") != "4");
        Assert.Equal("3", TextOf("TxtTaskKillEnemy"));
        Fight(6000, () => !Shown("TaskKillCounter"));
        // Two more kills in the endless phase.
        Fight(6000, () => GameManager_Controll.Instance.enemyKill >= 6);
        Assert.True(GameManager_Controll.Instance.enemyKill >= 6);
        Assert.Equal("0", GameManager_Controll.Instance.uiManager.txtTaskKillEnemy.text);
    }
}
