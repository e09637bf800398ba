/*
 * Drives the player character: movement by rigidbody velocity, weapon choice and ammunition,
 * damage and death, healing, experience and a short dodge roll. Input handlers call
 * MoveLeft/MoveRight, Attack, SwapGun/SwapHammer and PlayerRotate, while collisions feed Hurt,
 * GetAmmor and coin pickup. Ammunition is kept in the shared DataWeapon list rather than on the
 * player. weaponInfoData points at the entry for weaponPlayer, and each count is stored per weapon
 * level in listBullet. Changes to hp, ammo and experience are pushed straight to
 * GameManager_Controll's UI, and experience is written back to DataGame as it changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : Body
{
    /// <summary>
    /// Assigned in Awake so other scripts can reach the player through Instance from their own
    /// Start; if several PlayerControllers wake, the last one assigned wins.
    /// </summary>
    public static PlayerController Instance;
    [Header("Link Scripts")]
    public BodyController bodyController;


    [Header("GameObject")]
    public Rigidbody2D rigi;

    [Header("Data")]
    public bool playerIsRight;
    /// <summary>
    /// Set by StopMove and during a roll; PlayerRotate refuses to start while it is true.
    /// </summary>
    public bool dontMove;
    /// <summary>
    /// Captured from hp in Start, so the starting hp becomes the ceiling for healing and the
    /// denominator of every hp ratio.
    /// </summary>
    public float hpMax;
    public Sex sex;
    public int amountBulletCurrent;

    [Header("WeaponPlayer")]
    public WeaponPlayer weaponPlayer;
    public WeaponInfo weaponInfoData;
    /// <summary>
    /// Last non-hammer weapon selected; SwapGun, and ammo pickups made while the hammer is out, use
    /// it.
    /// </summary>
    public WeaponPlayer gunCurrent;

    [Header("Body Skin")]
    public GameObject bodyRotate;
    public ParticleSystem healthEffect;
    public ParticleSystem healthEffect2;
    public GameObject bodyDie;

    [Header("Particle System")]
    public ParticleSystem effectChangeWeapon;

    [Header("Position Show Amount Bullet")]
    public GameObject posShowAmountBullet;
    public GameObject objTextAmountBullet;

    public BoxCollider2D boxCollider;
    /// <summary>
    /// True only while a roll is running, and Hurt ignores damage then.
    /// </summary>
    private bool isImmortal;
    /// <summary>
    /// Counts hits so that SoundHurt voices only every second hit.
    /// </summary>
    private int countSoundHurt;
    /// <summary>
    /// Loaded from DataGame in Start and raised by 200 on each level up.
    /// </summary>
    private float experienceCapacity;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        boxCollider.enabled = true;
        isImmortal = false;
        playerIsRight = true;
        dontMove = false;
        // Must run before any damage or healing, since every hp ratio divides by hpMax.
        hpMax = hp;
        sex = Sex.Man;
        countSoundHurt = 0;
        // Experience continues from the saved values, e.g. 150 of 400 shows the bar at 0.375.
        experience = DataGame.Instance.experience;
        experienceCapacity = DataGame.Instance.experienceCapacity;
        GameManager_Controll.Instance.uiManager.UpdateHp(hp / hpMax);
        GameManager_Controll.Instance.uiManager.UpdateExperiencePlayer(experience / experienceCapacity);
        // z is derived from the starting height, e.g. y = -1.2 gives z = -6; nothing in this class
        // updates it afterwards.
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y * 5);
        SelectWeaponFirst();
    }

    void Update()
    {
        // Copies the anchor's position to the bullet-count text every frame so the label follows
        // the anchor object.
        objTextAmountBullet.transform.position = posShowAmountBullet.transform.position;
    }

    /// <summary>
    /// Triggers the first selector button's ChoseWeapon, so listButtonWeapon must hold at least one
    /// entry when Start runs.
    /// </summary>
    private void SelectWeaponFirst()
    {
        GameManager_Controll.Instance.uiChoseWeapon.listButtonWeapon[0].GetComponent<ChoseWeaponInGame>().ChoseWeapon();
    }

    #region Move
    public void MoveLeft()
    {
        // A dead player ignores movement input.
        if (isDie)
            return;
        rigi.velocity = new Vector2(-2, 0f);
        // Flipping the x scale mirrors the character and its child objects to face left.
        transform.localScale = new Vector3(-1, 1, 1);
        bodyController.aniLeg.SetBool("Walk", true);
        playerIsRight = false;
    }

    public void MoveRight()
    {
        if (isDie)
            return;
        rigi.velocity = new Vector2(2, 0f);
        transform.localScale = new Vector3(1, 1, 1);
        bodyController.aniLeg.SetBool("Walk", true);
        playerIsRight = true;
    }

    /// <summary>
    /// Also called by Die and HideBody; it sets dontMove, which PlayerRotate checks, and returns
    /// the legs to standing.
    /// </summary>
    public void StopMove()
    {
        dontMove = true;
        rigi.velocity = Vector2.zero;
        bodyController.LegStand();
    }

    #endregion

    /// <summary>
    /// The hammer needs no ammunition; any other weapon is refused with a click sound when the
    /// count for its current level is zero or below, e.g. level 2 with listBullet[2] == 0.
    /// </summary>
    public void Attack()
    {
        if (weaponPlayer != WeaponPlayer.Hammer)
        {
            int _levelWeaponCurrent = weaponInfoData.level;
            if (weaponInfoData.listBullet[_levelWeaponCurrent] <= 0)
            {
                Singleton<SoundManager>.Instance.PlayClip(SoundType.NotEnoughBullet);
                return;
            }
        }
        // Nothing here deducts ammunition; SubBullet does that separately.
        bodyController.HandActack();
    }

    /// <summary>
    /// One button for guns: while the hammer is held it switches back to the last gun, otherwise it
    /// fires.
    /// </summary>
    public void SwapGun()
    {
        if (weaponPlayer == WeaponPlayer.Hammer)
            SwapGunCurrent();
        else
            Attack();
    }

    /// <summary>
    /// Mirror of SwapGun: swings when the hammer is already out, otherwise draws it.
    /// </summary>
    public void SwapHammer()
    {
        if (weaponPlayer == WeaponPlayer.Hammer)
            Attack();
        else
            SelectHammer();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Only objects on the enemy bullet layer that also carry a Bullet component deal damage,
        // using that bullet's damage value.
        if (col.gameObject.layer == LayerDefind.BULLET_ENEMY)
        {
            if (col.gameObject.GetComponent<Bullet>() != null)
            {
                float dame = col.gameObject.GetComponent<Bullet>().damage;
                Hurt(dame);
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        // Ammo boxes and coins are consumed on contact by deactivating the touched object.
        if (col.gameObject.layer == LayerDefind.BOX_AMMOR)
        {
            GetAmmor(col.gameObject);
            col.gameObject.SetActive(false);
        }

        if (col.gameObject.layer == LayerDefind.COIN)
        {
            // The coin value comes from the Coin component on the touched object.
            int _amountCoin = col.gameObject.GetComponent<Coin>().coin;
            GameManager_Controll.Instance.AddCoin(_amountCoin);
            col.gameObject.SetActive(false);
            Singleton<SoundManager>.Instance.PlayClip(SoundType.Coin);
        }
    }

    public void Hurt(float damageIn)
    {
        // Damage is ignored when dead, mid-roll, or whenever the collider is off, which covers
        // rolling, dying and HideBody.
        if (isDie || isImmortal || !boxCollider.enabled)
            return;

        hp -= damageIn;
        // Example: hpMax 100, hp 30 and damage 12 leave 18 and send 0.18 to the hp bar.
        float _ratioHp = hp / hpMax;
        // Hp reaching 0 starts Die.
        if (hp <= 0)
        {
            hp = 0;
            // StartCoroutine runs Die up to its first yield at once, so isDie and the disabled
            // collider take effect before this call returns.
            StartCoroutine(Die());
        }
        GameManager_Controll.Instance.uiManager.UpdateHp(_ratioHp);
        SoundHurt();
        GameManager_Controll.Instance.uiManager.ShowBlood();

    }

    void SoundHurt()
    {
        // The counter alternates 1, 0, 1, 0: odd hits only increment it, even hits reset it and
        // play the clip, so voices sound on hits 2, 4, 6.
        countSoundHurt++;
        if (countSoundHurt >= 2)
            countSoundHurt = 0;
        else
            return;
        // The clip follows sex, which Start sets to Man.
        if (sex == Sex.Man)
        {
            Singleton<SoundManager>.Instance.PlayClip(SoundType.ManHurt);
        }
        else
        {
            Singleton<SoundManager>.Instance.PlayClip(SoundType.WomanHurt);
        }
    }

    public void PlaySoundWeapon()
    {
        // Maps the held weapon to its firing clip; any weapon not listed falls back to the hammer
        // sound.
        SoundType _soundType = SoundType.GunCon;
        switch (weaponPlayer)
        {
            case WeaponPlayer.GunCon:
                _soundType = SoundType.GunCon;
                break;

            case WeaponPlayer.Hammer:
                _soundType = SoundType.Hammer;
                break;

            case WeaponPlayer.Shotgun:
                _soundType = SoundType.ShortGun;
                break;

            case WeaponPlayer.Aka:
                _soundType = SoundType.Aka;
                break;

            case WeaponPlayer.GunIce:
                _soundType = SoundType.GunIce;
                break;

            case WeaponPlayer.GunLazer:
                _soundType = SoundType.GunLazer;
                break;

            default:
                _soundType = SoundType.Hammer;
                break;
        }
        Singleton<SoundManager>.Instance.PlayClip(_soundType);
    }

    public void BuffHealth()
    {
        healthEffect.Play();
        healthEffect2.Play();

        // Heals 20% of hpMax, capped at hpMax: with hpMax 100, hp 90 becomes 110 and is clamped to
        // 100.
        hp += (hpMax * 20 / 100);
        if (hp >= hpMax)
            hp = hpMax;

        float _ratioHp = hp / hpMax;
        GameManager_Controll.Instance.uiManager.UpdateHp(_ratioHp);
    }

    /// <summary>
    /// Same as BuffHealth but restores 50% of hpMax.
    /// </summary>
    public void BuffHealth50()
    {
        healthEffect.Play();
        healthEffect2.Play();

        hp += (hpMax * 50 / 100);
        if (hp >= hpMax)
            hp = hpMax;

        float _ratioHp = hp / hpMax;
        GameManager_Controll.Instance.uiManager.UpdateHp(_ratioHp);
    }

    /// <summary>
    /// Takes shots from the held weapon's count at its current level, then refreshes both the HUD
    /// counter and that weapon's selector text.
    /// </summary>
    public void SubBullet(int amount)
    {
        weaponInfoData.listBullet[weaponInfoData.level] -= amount;
        GameManager_Controll.Instance.uiManager.UpdateAmountBullet();
        GameManager_Controll.Instance.uiChoseWeapon.UpdateTextAmountBullet(weaponInfoData.weaponType);
    }

    #region Selec Weapon

    /// <summary>
    /// Each Select method calls bodyController.SelectWeapon before SelectWeapon, which then reads
    /// weaponPlayer for every lookup.
    /// </summary>
    public void SelectHammer()
    {
        bodyController.SelectWeapon(WeaponPlayer.Hammer);
        SelectWeapon();
    }

    public void SelectGunCon()
    {
        bodyController.SelectWeapon(WeaponPlayer.GunCon);
        SelectWeapon();
    }

    public void SelectShotGun()
    {
        bodyController.SelectWeapon(WeaponPlayer.Shotgun);
        SelectWeapon();
    }

    public void SelectAk()
    {
        bodyController.SelectWeapon(WeaponPlayer.Aka);
        SelectWeapon();
    }

    public void SelectGunIce()
    {
        bodyController.SelectWeapon(WeaponPlayer.GunIce);
        SelectWeapon();
    }

    public void SelectGunLazer()
    {
        bodyController.SelectWeapon(WeaponPlayer.GunLazer);
        SelectWeapon();
    }

    /// <summary>
    /// Shared tail of all Select methods: plays the change effect and sound, repoints
    /// weaponInfoData at the DataWeapon entry, and highlights only the selector button whose
    /// weaponType equals weaponPlayer.
    /// </summary>
    private void SelectWeapon()
    {
        effectChangeWeapon.Play();
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ChangeWeapon);
        // listWeaponInfo is indexed by the enum's integer value, so it needs an entry at every
        // WeaponPlayer index that can be selected.
        weaponInfoData = DataWeapon.Instance.listWeaponInfo[(int)weaponPlayer];
        GameManager_Controll.Instance.uiChoseWeapon.UnChoseAllWeapon();
        GameManager_Controll.Instance.uiManager.UpdateAmountBullet();
        GameManager_Controll.Instance.uiManager.UpdateImgBulletUI((int)weaponPlayer);
        foreach (GameObject _obj in GameManager_Controll.Instance.uiChoseWeapon.listButtonWeapon)
        {
            if (_obj.GetComponent<ChoseWeaponInGame>().weaponInfo.weaponType == weaponPlayer)
            {
                _obj.GetComponent<ChoseWeaponInGame>().Chose();
            }
            else
            {
                _obj.GetComponent<ChoseWeaponInGame>().UnChose();
            }
        }

        // Remembering only guns lets SwapGun and ammo pickups find the last gun while the hammer
        // is out.
        if (weaponPlayer != WeaponPlayer.Hammer)
        {
            gunCurrent = weaponPlayer;
        }
    }
    #endregion


    /// <summary>
    /// Repeats SelectWeapon's data and UI refresh without the effect, sound, button highlighting or
    /// gunCurrent update.
    /// </summary>
    private void RefeshWeaponPlayerFromData()
    {
        weaponInfoData = DataWeapon.Instance.listWeaponInfo[(int)weaponPlayer];
        GameManager_Controll.Instance.uiChoseWeapon.UnChoseAllWeapon();
        GameManager_Controll.Instance.uiManager.UpdateAmountBullet();
        GameManager_Controll.Instance.uiManager.UpdateImgBulletUI((int)weaponPlayer);
    }

    private void SwapGunCurrent()
    {
        // Reselects the remembered gun; Hammer or any other unlisted value falls back to GunCon.
        switch (gunCurrent)
        {
            case WeaponPlayer.GunCon:
                SelectGunCon();
                break;

            case WeaponPlayer.Shotgun:
                SelectShotGun();
                break;

            case WeaponPlayer.Aka:
                SelectAk();
                break;

            case WeaponPlayer.GunIce:
                SelectGunIce();
                break;

            case WeaponPlayer.GunLazer:
                SelectGunLazer();
                break;

            default:
                SelectGunCon();
                break;
        }
    }

    #region Ammor
    /// <summary>
    /// Ammo boxes refill a percentage of bulletMax for the held gun, or for gunCurrent when the
    /// hammer is out; only the count at that weapon's current level changes.
    /// </summary>
    private void GetAmmor(GameObject obj)
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ChangeWeapon);
        Ammor _ammor = obj.GetComponent<Ammor>();

        if (weaponInfoData.weaponType == WeaponPlayer.Hammer)
        {
            foreach (var item in DataWeapon.Instance.listWeaponInfo)
            {
                if (item.weaponType == gunCurrent)
                {
                    int _levelWeapon = item.level;

                    // Integer maths truncates: amountAmmor 30 and bulletMax 50 give 1500 / 100 =
                    // 15 bullets, and the total is capped, so 45 + 15 becomes 50.
                    int _amount = _ammor.amountAmmor * item.bulletMax / 100;
                    if (_amount + item.listBullet[_levelWeapon] >= item.bulletMax)
                    {
                        item.listBullet[_levelWeapon] = item.bulletMax;
                    }
                    else
                    {
                        item.listBullet[_levelWeapon] += _amount;
                    }

                    GameManager_Controll.Instance.uiManager.UpdateAmountBullet();
                    GameManager_Controll.Instance.uiChoseWeapon.UpdateTextAmountBullet(gunCurrent);
                    // Only the first matching entry is refilled, and the search stops there.
                    break;
                }
            }
        }
        else
        {
            foreach (var item in DataWeapon.Instance.listWeaponInfo)
            {
                if (item.weaponType == weaponInfoData.weaponType)
                {
                    int _levelWeapon = item.level;

                    int _amount = _ammor.amountAmmor * item.bulletMax / 100;
                    if (_amount + item.listBullet[_levelWeapon] >= item.bulletMax)
                    {
                        item.listBullet[_levelWeapon] = item.bulletMax;
                    }
                    else
                    {
                        item.listBullet[_levelWeapon] += _amount;
                    }
                    GameManager_Controll.Instance.uiManager.UpdateAmountBullet();
                    GameManager_Controll.Instance.uiChoseWeapon.UpdateTextAmountBullet(weaponInfoData.weaponType);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Works like GetAmmor but uses ratioIn as the percentage instead of a box's amount: ratioIn 20
    /// and bulletMax 120 add 24 bullets, capped at bulletMax.
    /// </summary>
    public void BuffAmmor(int ratioIn)
    {
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ChangeWeapon);
        if (weaponInfoData.weaponType == WeaponPlayer.Hammer)
        {
            foreach (var item in DataWeapon.Instance.listWeaponInfo)
            {
                if (item.weaponType == gunCurrent)
                {
                    int _levelWeapon = item.level;
                    int _amount = item.bulletMax * ratioIn / 100;
                    if (_amount + item.listBullet[_levelWeapon] >= item.bulletMax)
                    {
                        item.listBullet[_levelWeapon] = item.bulletMax;
                    }
                    else
                    {
                        item.listBullet[_levelWeapon] += _amount;
                    }
                    GameManager_Controll.Instance.uiManager.UpdateAmountBullet();
                    GameManager_Controll.Instance.uiChoseWeapon.UpdateTextAmountBullet(gunCurrent);
                    break;
                }
            }
        }
        else
        {
            foreach (var item in DataWeapon.Instance.listWeaponInfo)
            {
                if (item.weaponType == weaponInfoData.weaponType)
                {
                    int _levelWeapon = item.level;
                    int _amount = item.bulletMax * ratioIn / 100;
                    if (_amount + item.listBullet[_levelWeapon] >= item.bulletMax)
                    {
                        item.listBullet[_levelWeapon] = item.bulletMax;
                    }
                    else
                    {
                        item.listBullet[_levelWeapon] += _amount;
                    }
                    GameManager_Controll.Instance.uiManager.UpdateAmountBullet();
                    GameManager_Controll.Instance.uiChoseWeapon.UpdateTextAmountBullet(weaponInfoData.weaponType);
                    break;
                }
            }
        }
    }
    #endregion

    #region Rotate PLayer

    public void PlayerRotate()
    {
        // A roll needs movement to be allowed and the rotate button's fill to be exactly 1;
        // otherwise the click sound signals refusal.
        if (dontMove || GameManager_Controll.Instance.uiManager.buttonRotate.image.fillAmount != 1f)
        {
            Singleton<SoundManager>.Instance.PlayClip(SoundType.NotEnoughBullet);
            return;
        }

        Singleton<SoundManager>.Instance.PlayClip(SoundType.HeroRotate);
        GameManager_Controll.Instance.uiManager.SetFillAmountButton();
        // Immortality is set here, before the coroutine starts, and cleared at the end of
        // StartBodyRotate.
        isImmortal = true;
        StartCoroutine(StartBodyRotate());
    }

    /// <summary>
    /// The roll lasts 0.4 s at 8 units per second, about 3.2 units in the facing direction; the
    /// normal body is swapped for bodyRotate and the collider is off, so Hurt rejects hits until it
    /// ends.
    /// </summary>
    private IEnumerator StartBodyRotate()
    {
        dontMove = true;
        float _timeRotate = 0.4f;
        boxCollider.enabled = false;
        bodyController.transform.gameObject.SetActive(false);
        bodyRotate.SetActive(true);
        while (_timeRotate > 0)
        {
            // The game manager's CheckLeft and CheckRight run every frame of the roll, before the
            // move step.
            GameManager_Controll.Instance.CheckLeft();
            GameManager_Controll.Instance.CheckRight();
            _timeRotate -= Time.deltaTime;
            if (playerIsRight)
            {
                transform.Translate(Vector3.right * 8f * Time.deltaTime);
            }
            else
            {
                transform.Translate(Vector3.left * 8f * Time.deltaTime);
            }
            // Waiting for end of frame makes one step per frame, with Time.deltaTime scaling the
            // distance.
            yield return new WaitForEndOfFrame();
        }
        bodyController.transform.gameObject.SetActive(true);
        isImmortal = false;
        bodyRotate.SetActive(false);
        dontMove = false;
        boxCollider.enabled = true;
    }
    #endregion



    /// <summary>
    /// Flags death and game over at once, swaps to the dead body, and calls Gameover after 3
    /// seconds of scaled game time.
    /// </summary>
    private IEnumerator Die()
    {
        StopMove();
        isDie = true;
        boxCollider.enabled = false;
        GameManager_Controll.Instance.isGameover = true;
        bodyController.transform.gameObject.SetActive(false);
        bodyDie.SetActive(true);
        yield return new WaitForSeconds(3f);
        GameManager_Controll.Instance.Gameover();
    }

    /// <summary>
    /// A level up happens only when experience exceeds capacity, not when it equals it, and the
    /// excess is dropped: capacity 400 with 390 + 30 = 420 resets experience to 0 and raises
    /// capacity to 600.
    /// </summary>
    public void PlusExperience(float value)
    {
        experience += value;
        if (experience > experienceCapacity)
        {
            experience = 0;
            experienceCapacity += 200;
            DataGame.Instance.SaveExperienceCapacityPlayer(experienceCapacity);
            DataGame.Instance.levelPlayer++;
            DataGame.Instance.SaveLevelPlayer();
            GameManager_Controll.Instance.uiManager.SetTextToLevelPlayer(DataGame.Instance.levelPlayer);
        }
        // Both values are written back to DataGame and saved after every gain, whether or not a
        // level was gained.
        DataGame.Instance.experience = experience;
        DataGame.Instance.experienceCapacity = experienceCapacity;
        DataGame.Instance.SaveExperiencePlayer();
        float _ratio = experience / experienceCapacity;
        GameManager_Controll.Instance.uiManager.UpdateExperiencePlayer(_ratio);
    }

    /// <summary>
    /// Makes the player invisible and untouchable without marking it dead; with the collider off,
    /// Hurt returns early.
    /// </summary>
    public void HideBody()
    {
        StopMove();
        boxCollider.enabled = false;
        bodyController.transform.gameObject.SetActive(false);
        objTextAmountBullet.SetActive(false);
    }

    /// <summary>
    /// Current hp as a fraction of hpMax, e.g. 45 of 60 gives 0.75.
    /// </summary>
    public float GetRatioHp()
    {
        return hp / hpMax;
    }
}
