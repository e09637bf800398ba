/*
 * Runs one level: Start loads saved coin, score and level data, sets an enemy quota with a live
 * cap of 30% of it, scatters three pickups and schedules InitZombie every 2 seconds. Each frame
 * while play goes on, Update moves the player from the A/D keys or on-screen button flags and
 * eases the camera after the player, parking it past the Config limits. Mission spawning draws
 * names from the task data, counts the quota down and starts the boss once half has spawned; once
 * the kill task hits zero or the helicopter is called, random zombies spawn without end under a
 * cap five higher.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GameManager_Controll : MonoBehaviour
{
    public PlayerController player;
    public Background background;
    public GameObject cameraMain;
    public PoolManager poolManager;
    public UIManager uiManager;
    public UIChoseWeapon uiChoseWeapon;
    public GameObject[] listPosInit;
    public GameObject[] listTypeEnemy;
    public List<GameObject> listEnemy;
    public LevelGame levelGameManager;
    public ItemManager itemManager;
    public GameObject helicopter;

    public int amountMaxEnemy;
    /// <summary>
    /// Spawns still allowed in mission mode; amountMaxEnemy keeps the starting quota for the boss
    /// half-way check.
    /// </summary>
    public int amountEnemy;
    public int numberEnemyLimit;
    public int currentBoss;
    public DataInitEnemy[] listDataInitEnemy;
    public float timeGame;
    public int levelGame;

    /// <summary>
    /// Assigned in Awake, so it points at the most recently awakened manager; AddCoin itself goes
    /// through it for coinCollect.
    /// </summary>
    public static GameManager_Controll Instance;
    public bool finish = false;
    public bool callHelicopter;

    public int coin;
    public int score;
    public GameObject[] listBoss;
    public bool isInitBoss;
    public bool hasBoss;
    public bool isBoosDie;

    public int enemyKill;
    public int coinCollect;
    /// <summary>
    /// Kills still needed; it starts at the quota, counts down in UpdataValueTask and, at 0,
    /// switches InitZombie to endless spawning.
    /// </summary>
    public int taskKillEnemy;
    public bool isGameover = false;

    public PepeolCareControl people;
    public WeaponInfo[] listWeaponInfo;
    public ItemUse itemUse;
    public ItemDrop itemDrop;
    public ParticleSystem effectAppear;
    public Vector3 posInitBoss;

    public GameObject gateInitBoss;
    public TutorialInGame tutorialInGame;

    public GameObject effectDie;

    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        levelGameManager = TSingleton<DataGame>.Instance.levelGame;
        isInitBoss = false;
        isBoosDie = false;
        isGameover = false;
        coin = TSingleton<DataGame>.Instance.coin;
        score = TSingleton<DataGame>.Instance.score;
        uiManager.SetTextToCoin(coin.ToString());
        uiManager.SetTextToScore(score.ToString());
        uiManager.SetTextToLevelPlayer(TSingleton<DataGame>.Instance.levelPlayer);
        listEnemy = new List<GameObject>();
        finish = false;
        levelGame = levelGameManager.GetLevelGame();
        amountEnemy = levelGameManager.GetNumberEnemy();
        amountMaxEnemy = amountEnemy;
        // Integer math: a quota of 25 gives 750 / 100 = 7 live enemies, while a quota below 4
        // gives 0, so CheckListEnemyInit never passes.
        numberEnemyLimit = amountEnemy * 30 / 100;
        listDataInitEnemy = TaskManager.instance.listDataInitEnemy;
        taskKillEnemy = amountMaxEnemy;
        uiManager.UpdateTaskEnemy(taskKillEnemy);

        isMoveLeft = false;
        isMoveRight = false;

        TSingleton<DataWeapon>.Instance.GetDataFromJson();

        InitBox();

        // The in-game tutorial is shown only while no data is saved under Config.TutorialInGame.
        if (!TSingleton<DataGame>.Instance.HasKeyData(Config.TutorialInGame))
        {
            tutorialInGame.gameObject.SetActive(true);
        }

        // First call after 2 s, then every 2 s; Invoke is driven by scaled time, so PauseGame and
        // Gameover also halt spawning.
        InvokeRepeating("InitZombie", 2, 2);

        // Index into listBoss used by InitBoss.
        currentBoss = TaskManager.instance.taskBoss.boss.bossIndex;
        uiManager.panelIntroTask.SetActive(true);
        Singleton<SoundManager>.Instance.PlayMusic(SoundType.BgMusic1);
    }

    /// <summary>
    /// Set by CameraMoveToPlayer when the camera passes a limit; while either is set, the camera
    /// stops following and the background stops scrolling.
    /// </summary>
    private bool checkLeft, checkRight;
    /// <summary>
    /// Held-button state from the on-screen arrows, read by MovementPlayer alongside the A/D keys.
    /// </summary>
    private bool isMoveLeft, isMoveRight;

    // Update is called once per frame
    void Update()
    {
        // The flags are cleared every frame here, so a button held through a death or finish is
        // not acted on afterwards.
        if (isGameover || finish || player.isDie)
        {
            isMoveLeft = false;
            isMoveRight = false;
            return;
        }

        MovementPlayer();

        CameraMoveToPlayer();
    }

    public void ShowObjectTaskBoss()
    {
        if (TaskManager.instance.missionType == MissionType.Boss)
        {
            gateInitBoss.SetActive(true);
        }
    }

    private void CountTimeInitZombies()
    {
        timeInitZombie -= Time.deltaTime;
        if (timeInitZombie < 0)
        {
            timeInitZombie = Random.Range(1f, 4f);
        }
    }


    #region Button Move
    public void ButtonDownMoveRight()
    {
        if (isGameover)
        {
            return;
        }
        isMoveRight = true;
        isMoveLeft = false;
    }

    public void ButtonUpMoveRight()
    {
        if (isGameover)
        {
            return;
        }
        // Releasing a button stands the legs and zeroes the rigidbody velocity, the same as
        // releasing D or A.
        player.bodyController.LegStand();
        player.rigi.velocity = Vector2.zero;
        isMoveRight = false;
    }

    public void ButtonDownMoveLeft()
    {
        if (isGameover)
        {
            return;
        }
        isMoveRight = false;
        isMoveLeft = true;
    }

    public void ButtonUpMoveLeft()
    {
        if (isGameover)
        {
            return;
        }

        player.bodyController.LegStand();
        player.rigi.velocity = Vector2.zero;
        isMoveLeft = false;
    }
    #endregion
    private void MovementPlayer()
    {
        if (player.dontMove || isGameover)
        {
            return;
        }

        // D is checked first, so with both directions held the player goes right.
        if (Input.GetKey(KeyCode.D) || isMoveRight)
        {
            BackgroundMoveRight();
            player.MoveRight();
            // Moving right can release a camera parked at the left limit; CheckLeft snaps it to
            // the player once the player is right of it.
            CheckLeft();
        }
        else if (Input.GetKey(KeyCode.A) || isMoveLeft)
        {
            BackgroundMoveLeft();
            player.MoveLeft();
            CheckRight();
        }

        // Only one key release is handled per frame, but both branches do the same thing.
        if (Input.GetKeyUp(KeyCode.D))
        {
            player.bodyController.LegStand();
            player.rigi.velocity = Vector2.zero;
        }
        else if (Input.GetKeyUp(KeyCode.A))
        {
            player.bodyController.LegStand();
            player.rigi.velocity = Vector2.zero;
        }

        if (Input.GetKeyDown(KeyCode.J))
        {
            player.Attack();
        }

        if (Input.GetKeyDown(KeyCode.K))
        {
            player.SwapGun();
        }
    }

    private void CameraMoveToPlayer()
    {
        if (isGameover)
        {
            return;
        }

        // Once past a limit the camera stops moving, so it stays flagged until CheckLeft or
        // CheckRight snaps it to the player; if that spot is still past the limit it is flagged
        // again next frame.
        if (cameraMain.transform.position.x < Config.LimitXLeft)
        {
            checkLeft = true;
            return;
        }
        else if (cameraMain.transform.position.x > Config.LimitXRight)
        {
            checkRight = true;
            return;
        }

        // Keeps y at 0 and z at -20; MoveTowards moves at most 20 units per second, about 0.33 per
        // frame at 60 fps.
        Vector3 cameraTarget = new Vector3(player.transform.position.x, 0, -20);
        cameraMain.transform.position = Vector3.MoveTowards(cameraMain.transform.position, cameraTarget, 20 * Time.deltaTime);
    }

    public void CheckLeft()
    {
        if (checkLeft)
        {
            if (player.transform.position.x > cameraMain.transform.position.x)
            {
                checkLeft = false;
                cameraMain.transform.position = new Vector3(player.transform.position.x, 0, -20);
            }
        }
    }

    public void CheckRight()
    {
        if (checkRight)
        {
            if (player.transform.position.x < cameraMain.transform.position.x)
            {
                checkRight = false;
                cameraMain.transform.position = new Vector3(player.transform.position.x, 0, -20);
            }
        }
    }

    private void BackgroundMoveLeft()
    {
        if (checkLeft || checkRight)
        {
            return;
        }

        background.Scroll_Pre();
    }

    private void BackgroundMoveRight()
    {
        if (checkRight || checkLeft)
        {
            return;
        }

        background.Scroll_Next();
    }

    private float timeInitZombie;
    private void InitZombie()
    {
        if (isGameover)
        {
            return;
        }

        // Endless mode starts when the kill task is done or the helicopter has been called.
        if (taskKillEnemy <= 0 || callHelicopter)
        {
            InitZombieWhenFinish();
        }
        else
        {
            InitZombieMission();
        }

        // The int overload excludes 5, so rdSound is 0..4 and the spawn sound plays on one call in
        // five, whether or not an enemy appeared.
        int rdSound = Random.Range(0, 5);
        if (rdSound == 0)
        {
            Singleton<SoundManager>.Instance.PlayClip(SoundType.ZombieInit);
        }
    }

    private void InitZombieWhenFinish()
    {
        UpdateListEnemy();
        // The cap here is numberEnemyLimit + 5, e.g. 7 + 5 = 12 live enemies.
        if (CheckListEnemyInitFinish())
        {
            // Generate pos
            Vector3 pos = GetPosInitEnemy();

            // Init enemy
            string nameEnemy = GetNameEnemyRandom();

            GameObject zb = PoolManager.Instance.GetFreeObject(nameEnemy, pos, true);
            listEnemy.Add(zb);
        }
    }

    private void InitZombieMission()
    {
        UpdateListEnemy();
        if (CheckListEnemyInit())
        {
            // Quota spent: mission spawning stops, though the list was already pruned above.
            if (amountEnemy <= 0)
            {
                return;
            }
            amountEnemy--;
            // Generate pos
            Vector3 pos = GetPosInitEnemy();

            // Init enemy
            string nameEnemy = GetNameEnemy();

            GameObject zb = PoolManager.Instance.GetFreeObject(nameEnemy, pos, true);
            listEnemy.Add(zb);

            // Runs after the decrement so the half-way test sees the new count.
            CheckInitBoss();
        }
    }

    private Vector3 GetPosInitEnemy()
    {
        int rdPos = Random.Range(0, listPosInit.Length);
        // The y range spans the y of entries 1 and 0, so listPosInit needs at least two points; x
        // comes from a random entry.
        float y = Random.Range(listPosInit[1].transform.position.y, listPosInit[0].transform.position.y);

        // z follows y, e.g. y -1 gives z -5, so lower spawns sit nearer the camera at z -20.
        return new Vector3(listPosInit[rdPos].transform.position.x, y, y * 5);
    }

    /// <summary>
    /// Drops enemies deactivated since the last check; i-- after RemoveAt makes the loop revisit
    /// the element that shifted into slot i.
    /// </summary>
    private void UpdateListEnemy()
    {
        for (int i = 0; i < listEnemy.Count; i++)
        {
            if (!listEnemy[i].activeSelf)
            {
                listEnemy.RemoveAt(i);
                i--;
            }
        }
    }

    private bool CheckListEnemyInit()
    {
        if (listEnemy.Count < numberEnemyLimit)
        {
            return true;
        }
        return false;
    }

    private bool CheckListEnemyInitFinish()
    {
        if (listEnemy.Count < numberEnemyLimit + 5)
        {
            return true;
        }
        return false;
    }

    public void FinishGame()
    {
        // Setting finish makes Update skip movement and camera work from the next frame.
        finish = true;

        levelGameManager.NextLevelGame();

        Singleton<SoundManager>.Instance.PlayClip(SoundType.Win);
    }

    public void CallHelicopter()
    {
        callHelicopter = true;
        helicopter.SetActive(true);
    }

    /// <summary>
    /// Rerolls until an entry with a nonzero amount comes up; after 50 draws it gives entry 0's
    /// name whatever its amount. The amount is only read here, never decremented.
    /// </summary>
    public string GetNameEnemy()
    {
        int rd = 0;
        int amount = 0;
        int triesLeft = 50;
        do
        {
            rd = Random.Range(0, listDataInitEnemy.Length);
            Debug.Log("rd = " + rd);
            amount = listDataInitEnemy[rd].amount;
            triesLeft--;
            if (triesLeft == 0)
            {
                return listDataInitEnemy[0].nameEnemy;
            }


        } while (amount == 0);

        return listDataInitEnemy[rd].nameEnemy;
    }

    public string GetNameEnemyRandom()
    {
        // rd is 0..6: cases 2 to 5 give Zombie3 (4 in 7), and Zombie1, Zombie2 and Dog get 1 in 7
        // each.
        int rd = Random.Range(0, 7);
        if (rd == 0)
        {
            return NameObject.Zombie1;
        }
        else if (rd == 1)
        {
            return NameObject.Zombie2;
        }
        else if (rd == 2)
        {
            return NameObject.Zombie3;
        }
        else if (rd == 3)
        {
            return NameObject.Zombie3;
        }
        else if (rd == 4)
        {
            return NameObject.Zombie3;
        }
        else if (rd == 5)
        {
            return NameObject.Zombie3;
        }
        else if (rd == 6)
        {
            return NameObject.Dog;
        }
        return NameObject.Zombie3;
    }

    #region Buff java

    /// <summary>
    /// Saves the new total; coinCollect counts calls, not coins.
    /// </summary>
    public void AddCoin(int amount)
    {
        coin += amount;
        uiManager.SetTextToCoin(coin.ToString());
        TSingleton<DataGame>.Instance.SaveCoin(coin);
        GameManager_Controll.Instance.coinCollect++;
    }

    /// <summary>
    /// Updates the text only; nothing is saved here.
    /// </summary>
    public void SubCoin(int amount)
    {
        coin -= amount;
        uiManager.SetTextToCoin(coin.ToString());
    }

    public void AddScore(int amount)
    {
        score += amount;
        uiManager.SetTextToScore(score.ToString());
        TSingleton<DataGame>.Instance.SaveScore(score);
    }

    public void SubScore(int amount)
    {
        score -= amount;
        uiManager.SetTextToScore(score.ToString());
    }

    public void ButtonBuffHealth()
    {
        player.BuffHealth();
        uiManager.UpdateHp(player.hp / player.hpMax);
    }

    #endregion


    #region Pause - Resume - Retry game

    public void PauseGame()
    {
        // A timeScale of 0 freezes Time.deltaTime movement, WaitForSeconds waits and the
        // InitZombie repeat.
        Time.timeScale = 0;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1;
    }

    public void RetryGame()
    {
        // Time.timeScale outlives a scene load, so it is reset to 1 before reloading.
        Time.timeScale = 1;
        TSingleton<SceneGameManager>.Instance.LoadSceneGame();
    }

    #endregion

    private void CheckInitBoss()
    {
        // Runs at most once per level and only while hasBoss is true.
        if (isInitBoss || !hasBoss)
        {
            return;
        }
        // With a quota of 20 the boss starts when amountEnemy reaches 10, after the tenth spawn;
        // an odd quota of 21 also uses 21 / 2 = 10.
        if (amountEnemy <= amountMaxEnemy / 2)
        {
            isInitBoss = true;
            StartCoroutine(InitBoss());
        }


    }

    /// <summary>
    /// Shows the warning, waits 5 s, plays the appear effect at posInitBoss, then 1 s later moves
    /// the boss to that x, keeping its own y and z, and activates it.
    /// </summary>
    IEnumerator InitBoss()
    {
        uiManager.panelBossWarning.SetActive(true);
        yield return new WaitForSeconds(5);
        effectAppear.transform.position = posInitBoss;
        effectAppear.Play();
        yield return new WaitForSeconds(1f);
        listBoss[currentBoss].transform.position = new Vector3(posInitBoss.x, listBoss[currentBoss].transform.position.y, listBoss[currentBoss].transform.position.z);
        listBoss[currentBoss].SetActive(true);
    }

    public void Gameover()
    {
        // Freezes the game before showing the results panel, stopping looped sound and showing an
        // interstitial ad.
        Time.timeScale = 0;
        uiManager.ShowInfoGame();
        Singleton<SoundManager>.Instance.StopClipLoop();
        TSingleton<AdsManager>.Instance.ShowInter();
    }

    #region Task kill enemy

    public void UpdataValueTask()
    {
        // At 0 it returns before the UI update; the clamp below keeps the count from going
        // negative.
        if (taskKillEnemy == 0)
        {
            return;
        }
        taskKillEnemy--;
        if (taskKillEnemy < 0)
        {
            taskKillEnemy = 0;
        }

        uiManager.UpdateTaskEnemy(taskKillEnemy);
    }

    #endregion

    #region Init box

    public void InitBox()
    {
        // Places three pickups at a random x between -7.42 and 24.45 on a fixed ground y, each a
        // Box or Gas with equal odds.
        for (int i = 0; i < 3; i++)
        {
            float x = Random.Range(-7.42f, 24.45f);
            float y = -1.039f;
            Vector3 pos = new Vector3(x, y, 0);
            int rd = Random.Range(0, 2);
            string nameObj = string.Empty;
            if (rd == 0)
            {
                nameObj = NameObject.Box;
            }
            else
            {
                nameObj = NameObject.Gas;
            }
            GameObject obj = PoolManager.Instance.GetFreeObject(nameObj);
            // Positioned before activation so it appears in place.
            obj.transform.position = pos;
            obj.SetActive(true);
        }
    }

    #endregion
    public void RunCoroutine(string nameCoroutine)
    {
        // Starts a coroutine of this component by name, e.g. "InitBoss".
        StartCoroutine(nameCoroutine);
    }

    public void ShowEffectDie(Vector3 pos)
    {
        // One shared effect object is reused; calling again while it is still active only moves
        // it, since SetActive(true) on an active object does not re-enable it.
        effectDie.transform.position = pos;
        effectDie.SetActive(true);
    }
}
