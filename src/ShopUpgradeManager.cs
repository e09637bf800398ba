/*
 * Drives the main menu. Awake wires the four tab buttons. Start loads saved data, shows coin, gem,
 * score and version, may open the tutorial and rating panels, then opens the map tab after 0.1 s
 * and starts a menu track after 1 s. Each tab or panel method first calls DeactiveList, which
 * hides every shop page and the IAP, setting and detail panels and untints every tab, and then
 * shows only its own page and tints its own button. Purchase methods hand off to IAPManager or
 * AdsManager; the coin and gem labels change only when UpdateCoin or UpdateGem is called.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Purchasing;

public class ShopUpgradeManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so any script whose Start runs after this object's Awake can reach the menu
	/// through it; if several copies exist, the last Awake wins.
	/// </summary>
	public static ShopUpgradeManager instance;

    [SerializeField] public Text txtCoin;
    [SerializeField] public Text txtGem;
    [SerializeField] public Text txtScore;

    [SerializeField] public PlayerInfoUI playerInfoUI;

    public UpgradeWeaponUI upgradeWeaponUI;

    [SerializeField] public NotificationManager notification;

    public MapManager mapManager;

    [SerializeField] public Text txtVersion;

    [SerializeField] public GameObject panelDetail;
    [SerializeField] public GameObject panelIAPGem;
    [SerializeField] public GameObject panelIAPCoin;
    [SerializeField] public GameObject panelNotEnough;

    [SerializeField] public MyBoxManager myBoxManager;

    [SerializeField] public GameObject panelPlayerInfo;

    /// <summary>
    /// Pages by index: 0 weapon upgrade and box, 1 boost, 2 map select, 3 reward; ButtonWeapon,
    /// ButtonBoost, ButtonSelectMap and ButtonReward index it directly.
    /// </summary>
    [SerializeField] public GameObject[] listShop;

    /// <summary>
    /// Tabs share the listShop indices, and Awake reads entries 0 to 3, so fewer than four buttons
    /// throws on load.
    /// </summary>
    [SerializeField] public Button[] listButton;

    [SerializeField] public GameObject panelSetting;

	public Sprite btPress;
	public Sprite btUnPress;

	public Color colorSelected;
	public Color colorUnSelect;

	public TutorialMenu tutorialMenu;

    /// <summary>
    /// Read only by ButtonGetMore: true opens the coin store, false the gem store.
    /// </summary>
    public bool isMoreCoin = true;

	[SerializeField] public GameObject panelQuitGame;

	[SerializeField] public UnityEngine.UI.Image imgBg;
	/// <summary>
	/// Must not be empty, because ChangeBg picks an index in 0 to Length-1 with the integer
	/// Random.Range, whose upper bound is excluded.
	/// </summary>
	[SerializeField] public Sprite[] listSpriteBg;

	[SerializeField] public GameObject panelRateGame;


	void Awake()
	{
		instance = this;

        listButton[0].onClick.AddListener(() =>
        {
            ButtonWeapon();
        });
        listButton[1].onClick.AddListener(() =>
        {
            ButtonBoost();
        });
        listButton[2].onClick.AddListener(() =>
        {
            ButtonSelectMap();
        });

        listButton[3].onClick.AddListener(() =>
        {
            ButtonReward();
        });
	}
		
	void Start()
	{
		ChangeBg();
		
        // Must run before the coin, gem and score labels are filled, since those read DataGame
        // fields.
        DataGame.Instance.GetData();

        // Seeds the player panel with the weapon at index 0 of the weapon list.
        playerInfoUI.UpdateDataToUI(DataWeapon.Instance.listWeaponInfo[0]);

        UpdateCoin();
        UpdateGem();
        txtVersion.text = "Version " + Application.version;
		txtScore.text = "SCORE : " + DataGame.Instance.GetScore().ToString();

		ShowTutorialMenu();

		CheckShowRateGame();


		// Invoke looks methods up by string name, so renaming ButtonSelectMap or PlayMusicMenu
		// stops these delayed calls without any compile error.
		Invoke("ButtonSelectMap", 0.1f);
		Invoke("PlayMusicMenu", 1f);
	}

	void Update()
	{
		// GetKey stays true while Escape is held, so this can run on many frames; it only opens
		// the quit panel and never closes it.
		if (Input.GetKey(KeyCode.Escape))
		{
			if (!panelQuitGame.activeSelf)
			{
				panelQuitGame.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Counts menu starts and shows the rating panel on every fourth one. For example, a stored 3
	/// becomes 4, the panel opens and 0 is saved; a stored 1 becomes 2 and is saved with no panel.
	/// Once the never-rate key exists, nothing is counted or shown.
	/// </summary>
	void CheckShowRateGame()
	{
		if (DataGame.Instance.HasKeyData(Config.NeverRate)) return;
		
		int count = DataGame.Instance.GetKeyData(Config.CountRate,0);
		count ++;
		if(count >= 4)
		{
			count = 0;
			panelRateGame.SetActive(true);
		}
		DataGame.Instance.SaveKeyData(Config.CountRate,count);
	}
	public void ChangeBg()
	{
		imgBg.sprite = listSpriteBg[UnityEngine.Random.Range(0,listSpriteBg.Length)];
	}

	void PlayMusicMenu()
	{
		if(SoundManager.Instance != null)
		{
			// Range(0, 3) gives 0, 1 or 2, so each of the three tracks has a one in three chance.
			int index = UnityEngine.Random.Range(0,3);
			if(index == 0)
			{
				SoundManager.Instance.PlayMusic(SoundType.MenuMusic1);

			}
			else if(index == 1)
			{
				SoundManager.Instance.PlayMusic(SoundType.MenuMusic2);

			}
			else if(index == 2)
			{
				SoundManager.Instance.PlayMusic(SoundType.MenuMusic3);

			}
		}
	}

	/// <summary>
	/// The tutorial opens only while the TutorialMenu key is missing; this class never writes that
	/// key.
	/// </summary>
	void ShowTutorialMenu()
	{
		if(!DataGame.Instance.HasKeyData(Config.TutorialMenu))
		{
			tutorialMenu.gameObject.SetActive(true);
		}
	}

    public void UpdateCoin()
	{
		txtCoin.text = DataGame.Instance.coin.ToString();
	}

    public void UpdateGem()
	{
		txtGem.text = DataGame.Instance.gem.ToString();
	}

    /// <summary>
    /// Weapon tab in upgrade mode: equip buttons off, player info on, box hidden, and upgrade
    /// buttons shown only for weapons still below the level cap.
    /// </summary>
    public void ButtonWeapon()
	{
        DeactiveList();
        listShop[0].SetActive(true);
		listButton[0].image.color = colorSelected;
		SoundManager.Instance.PlaySoundButtonClick();

        upgradeWeaponUI.HideButtonEquip();

        panelPlayerInfo.SetActive(true);

        myBoxManager.gameObject.SetActive(false);

        upgradeWeaponUI.ShowAllButtonUpgrade();
    }

    /// <summary>
    /// Reuses page 0 in equip mode. No tab is tinted here, because DeactiveList has just reset all
    /// tints.
    /// </summary>
    public void ButtonChoseMyBox()
    {
        DeactiveList();
        listShop[0].SetActive(true);
        SoundManager.Instance.PlaySoundButtonClick();

        upgradeWeaponUI.ShowButtonEquip();

        panelPlayerInfo.SetActive(false);

        myBoxManager.gameObject.SetActive(true);
    }

    public void ButtonBoost()
	{
        DeactiveList();
        listShop[1].SetActive(true);
		listButton[1].image.color = colorSelected;
        SoundManager.Instance.PlaySoundButtonClick();
    }

    public void ButtonSelectMap()
	{
        DeactiveList();
        listShop[2].SetActive(true);
		listButton[2].image.color = colorSelected;
        SoundManager.Instance.PlaySoundButtonClick();

        myBoxManager.gameObject.SetActive(true);
        panelPlayerInfo.SetActive(false);

        myBoxManager.gameObject.SetActive(true);
    }

    /// <summary>
    /// Settings is not one of the tabs, so every tab button stays untinted.
    /// </summary>
    public void ButtonSetting()
	{
        DeactiveList();
        panelSetting.SetActive(true);
        SoundManager.Instance.PlaySoundButtonClick();
    }

    /// <summary>
    /// Shared reset that every page switch calls first, so that only one page is visible and at
    /// most one tab is tinted.
    /// </summary>
    void DeactiveList()
	{
        panelIAPGem.SetActive(false);
        panelIAPCoin.SetActive(false);
        panelSetting.SetActive(false);
        panelDetail.SetActive(false);

        foreach (var item in listShop)
        {
            item.SetActive(false);
        }

        foreach (var bt in listButton)
        {
            bt.image.color = colorUnSelect;
        }
    }

    public void ButtonPlay()
	{
        SceneGameManager.Instance.LoadSceneGame();
    }

    public void ButtonDetail()
	{
        DeactiveList();
        panelDetail.SetActive(true);
        SoundManager.Instance.PlaySoundButtonClick();
    }

    public void ButtonReward()
	{
        DeactiveList();
        listShop[3].SetActive(true);
		listButton[3].image.color = colorSelected;
		SoundManager.Instance.PlaySoundButtonClick();
    }

    public void ButtonIAPGem()
	{
        DeactiveList();
        panelIAPGem.SetActive(true);
        SoundManager.Instance.PlaySoundButtonClick();
    }

    public void ButtonIAPCoin()
	{
        DeactiveList();
        panelIAPCoin.SetActive(true);
        SoundManager.Instance.PlaySoundButtonClick();
    }

    public void IAP_Gem_Pack_Free()
	{
        AdsManager.Instance.ShowVideoRewardGem();
    }

    public void IAP_Gem_Pack_1()
    {
        IAPManager.Instance.BuyGem1();
    }

    public void IAP_Gem_Pack_2()
    {
        IAPManager.Instance.BuyGem2();
    }

    public void IAP_Gem_Pack_3()
    {
        IAPManager.Instance.BuyGem3();

    }

    public void IAP_Gem_Pack_4()
    {
        IAPManager.Instance.BuyGem4();
    }

    public void IAP_Coin_Pack_Free()
	{
        AdsManager.Instance.ShowVideoRewardCoin();
    }

    public void IAP_Coin_Pack_1()
    {
        IAPManager.Instance.BuyCoin1();
    }

    public void IAP_Coin_Pack_2()
    {
        IAPManager.Instance.BuyCoin2();
    }

    public void IAP_Coin_Pack_3()
    {
        IAPManager.Instance.BuyCoin3();
    }

    public void IAP_Coin_Pack_4()
    {
        IAPManager.Instance.BuyCoin4();
    }

    /// <summary>
    /// Closes the not-enough panel and sends the player to the coin or gem store, chosen by
    /// isMoreCoin.
    /// </summary>
    public void ButtonGetMore()
    {
        panelNotEnough.SetActive(false);

        if (isMoreCoin)
            ButtonIAPCoin();
        else
            ButtonIAPGem();
    }
    public void ShowInfoPlayerFirst()
    {
    }

	public void ButtonLogin()
	{
		GooglePlayManager.Instance.Login();
	}

	/// <summary>
	/// Opens the game's store page through a market link.
	/// </summary>
	public void ButtonRate()
	{
		SoundManager.Instance.PlayClip(SoundType.ButtonClick);
		Application.OpenURL("market://details?id=com.Nordetia.ZombieRiot&rdid=com.Nordetia.ZombieRiot");
	}

	/// <summary>
	/// CheckShowRateGame tests only whether this key exists, so the saved value 1 itself is not
	/// read; this method does not close the rating panel.
	/// </summary>
	public void ButtonNeverRate()
	{
		DataGame.Instance.SaveKeyData(Config.NeverRate,1);
		SoundManager.Instance.PlayClip(SoundType.ButtonClick);

	}
}
