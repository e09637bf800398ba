/*
 * Shows the in-game interface: other game code calls its setters for the HP and experience bars
 * and for the coin, score, level, bullet and kill-task labels. Update refills the rotate button's
 * cooldown on each frame. On Escape it opens pause, but not while time is stopped or before the
 * in-game tutorial key exists. Pause stops the game through GameManager_Controll and shows an
 * interstitial ad; resume only fires the pause panel's "Exit" trigger and does not restore time
 * here.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    [SerializeField] public Image imgHp;
    
    [SerializeField] public Image imgPow;

	[SerializeField] public Image imgAvatar;

    [SerializeField] public Text txtCoin;

    [SerializeField] public Text txtScore;

    [SerializeField] public Text txtClock;

    [SerializeField] public Text txtAmountBullet;

    [SerializeField]
    public SpriteRenderer imgBullet;

    [SerializeField]
    public Sprite[] listSpriteBullet;


    [SerializeField] public GameObject panelPause;

    [SerializeField] public GameObject panelGameOver;

    [SerializeField] public GameObject panelMissionComplete;

    [SerializeField] public GameObject panelItem;

    [SerializeField] public Button buttonRotate;

    [SerializeField] public GameObject buttonPlayerControl;
    [SerializeField] public GameObject star1;
    [SerializeField] public GameObject star2;
    [SerializeField] public GameObject star3;
    [SerializeField] public GameObject infoTaskKillZombie;
    [SerializeField] public GameObject infoTaskTime;
    [SerializeField] public GameObject panelIntroTask;

    [SerializeField] public GameObject panelBossWarning;

    [SerializeField] public Text txtLevelPlayer;

    [SerializeField] public Text txtTaskKillEnemy;

    /// <summary>
    /// Cooldown progress in fill units from 0 to 1, mirrored into the rotate button's fill.
    /// </summary>
    private float countTimeAvailableRotate;

    [SerializeField] public GameObject blood;

    void Update()
    {
        CountTimeAvailableRotate();
        if(Input.GetKey(KeyCode.Escape))
        {
            // A time scale of 0 means the game is already stopped, so Escape does nothing and
            // cannot open pause a second time.
            if(Time.timeScale == 0)
                return;

            if (!panelPause.activeSelf)
            {
                if(DataGame.Instance.HasKeyData(Config.TutorialInGame))
                    ButtonPause();
            }
        }
    }

    //==> Update Resouces Information <==
    public void UpdateHp(float ratioIn)
    {
        // fillAmount uses a 0 to 1 range, so callers pass a ratio rather than raw HP.
        imgHp.fillAmount = ratioIn;
    }

    public void UpdateExperiencePlayer(float ratioIn)
    {
        imgPow.fillAmount = ratioIn;
    }
    
    public void SetTextToCoin(string str)
    {
        txtCoin.text = str;
    }

    public void SetTextToScore(string str)
    {
        txtScore.text = "SCORE: "+ str;
    }
    public void SetTextToLevelPlayer(int levelPlayerIn)
    {
        txtLevelPlayer.text = "LEVEL   "+levelPlayerIn;
    }

    public void ButtonPause()
	{
        SoundManager.Instance.PlaySoundButtonClick();

        GameManager_Controll.Instance.PauseGame();
        panelPause.SetActive(true);
        AdsManager.Instance.ShowInter();

    }

    public void ButtonResume()
	{
        SoundManager.Instance.PlaySoundButtonClick();

        panelPause.GetComponent<Animator>().SetTrigger("Exit");
    }

    public void ButtonQuit()
	{
        // Restores normal time first, so that the menu scene does not start with time stopped if
        // the game left it at 0.
        Time.timeScale = 1;
        SoundManager.Instance.PlaySoundButtonClick();

        //QuitGame
        SceneGameManager.Instance.LoadSceneMenu();
    }

    public void ButtonRetry()
	{
        SoundManager.Instance.PlaySoundButtonClick();
        GameManager_Controll.Instance.RetryGame();
    }


    public void UpdateAmountBullet()
    {
        // Shows the bullet count stored for the player's weapon at its current level.
        int index = PlayerController.Instance.weaponInfoData.level;
        txtAmountBullet.text = PlayerController.Instance.weaponInfoData.listBullet[index].ToString();
    }

    public void UpdateImgBulletUI(int index)
    {
        imgBullet.sprite = listSpriteBullet[index];
    }

    /// <summary>
    /// Adds 0.5 per second of frame time, so an empty button refills in 2 seconds; at 60 fps each
    /// frame adds about 0.0083. When full, the counter is reset to 0, and the early return stops
    /// all progress until SetFillAmountButton empties the button for the next cooldown.
    /// </summary>
    public void CountTimeAvailableRotate()
    {
        if (buttonRotate.image.fillAmount >= 1)
            return;

        countTimeAvailableRotate +=(Time.deltaTime*0.5f);

        buttonRotate.image.fillAmount = countTimeAvailableRotate;

        if (buttonRotate.image.fillAmount >= 1)
        {
            countTimeAvailableRotate = 0;
            buttonRotate.image.fillAmount = 1;
        }
    }

    public void SetFillAmountButton()
    {
        buttonRotate.image.fillAmount = 0;
    }

	public void ShowInfoGame()
	{
		panelGameOver.SetActive(true);

	}

    public void ShowPanelMissionComplete()
	{
        panelMissionComplete.SetActive(true);
    }

    void Init()
	{
       

	}

	#region Button

    public void ButtonItemSupport()
    {
        SoundManager.Instance.PlaySoundButtonClick();

        // Toggles the item panel.
        if(panelItem.activeSelf)
            panelItem.SetActive(false);
        else
            panelItem.SetActive(true);
    }

	public void UpdateTaskEnemy(int amount)
	{
		txtTaskKillEnemy.text = amount.ToString();
	}

	public void ShowBlood()
	{
		blood.SetActive(true);
		// The object is activated before the trigger is set so that its Animator is enabled and
		// can receive "Show".
		blood.GetComponent<Animator>().SetTrigger("Show");
	}


	#endregion
}
