/*
 * Manages the shop's equipment boxes: weapon and item slots shown as images, with parallel arrays
 * holding what each slot contains. Shortly after start it fills the weapon slots from the chosen
 * weapons and hides the box 4 lock if its key is saved. Selecting a slot makes it current,
 * highlights its button and refreshes the weapon list; EquipWeapon then writes into that slot.
 * Unlocking box 4 spends gems once and saves a key. Without enough gems, it opens a panel that
 * shows the shortfall.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MyBoxManager : MonoBehaviour {

	// Use this for initialization
	public int boxWeaponCurrent;
	public int boxItemCurrent; //-1 la khong co item trong o do
	public Button[] listButton;
	public Image[] listBoxWeapon;
	public Image[] listBoxItem;
	public int[] listDataWeapon;
	public int[] listDataItem;
	public Sprite[] listSpriteWeapon;
	public Sprite sprPress;
	public Sprite sprUnPress;
	public const string DataBoxWeapon = "DataBoxWeapon";
	public const string DataBoxItem = "DataBoxItem";
	public GameObject btnUnlockBox4;
	public GameObject boxWeapon;
	public GameObject boxItem;
	public Button btnChoseWeapon;
	public Button btnChoseItem;
	public GameObject btnUnlockItem4;
	public GameObject btnLockWeaponBox4;
	public GameObject enoughPanel;
	public Text txtYouNeed;
	public Text txtNameWeaponPanel;
	public Image imgWeaponPanel;
	public Sprite sprBox;
    /// <summary>
    /// Gem cost of unlocking weapon box 4.
    /// </summary>
    private int priceGameUnlockWeaponBox4 = 20;



 	void Start () {
 		StartCoroutine( InitDataBox());
	}

	public void ButtonWeaponEquip(int index){
		boxWeaponCurrent = index;
		ShopUpgradeManager.instance.ButtonChoseMyBox();
		DeactiveAllButton();

		listButton[index].image.sprite = sprPress;
		// Choosing any slot other than index 3 hides the box 4 unlock button.
		if(index != 3){
			btnUnlockBox4.SetActive(false);
		}

		TSingleton<UpgradeWeaponUI>.Instance.RefeshListWeapon();
		
		// The equip-gun tutorial opens each time until the TutorialEquipWeapon key has been saved.
		if(!TSingleton<DataGame>.Instance.HasKeyData(Config.TutorialEquipWeapon)){
			ShopUpgradeManager.instance.tutorialMenu.gameObject.SetActive(true);
			
			ShopUpgradeManager.instance.tutorialMenu.tutorialEquipGun.SetActive(true);
		}
		
	
	}

	void DeactiveAllButton(){
		foreach(Button bt in listButton){
			bt.image.sprite = sprUnPress;
		}
	}

	public void ButtonItemEquip(int index){
		boxItemCurrent = index;
		btnUnlockBox4.SetActive(false);
	}

	public void EquipWeapon(Sprite     spr, int indexWeapon){
		// Writes into the slot last chosen by ButtonWeaponEquip, storing the weapon index beside
		// the sprite.
		listBoxWeapon[boxWeaponCurrent].sprite = spr;
		listDataWeapon[boxWeaponCurrent] = indexWeapon;
		listBoxWeapon[boxWeaponCurrent].SetNativeSize();
		Singleton<SoundManager>.Instance.PlaySoundButtonClick();
	}
	public void EquipItem(Sprite     spr){
		// Only the sprite changes here; listDataItem is not updated.
		listBoxItem[boxItemCurrent].sprite = spr;
	}
	IEnumerator InitDataBox(){
		yield return new WaitForSeconds(0.01f);
		foreach(WeaponInfo weaponIn   in TSingleton<DataWeapon>.Instance.listWeaponInfo){
			if(weaponIn.isChose){
				// Each chosen weapon's type is stored in the slot named by indexBoxChose, and the
				// same type indexes listSpriteWeapon.
				listDataWeapon[weaponIn.indexBoxChose] = (int)(weaponIn.weaponType);
				listBoxWeapon[weaponIn.indexBoxChose].sprite = listSpriteWeapon[ (int)(weaponIn.weaponType) ];
				listBoxWeapon[weaponIn.indexBoxChose].SetNativeSize();
			}
		}

		CheckStatusWeaponBox4();
	}

	public void ChoseBoxweapon(){
		Singleton<SoundManager>.Instance.PlaySoundButtonClick();
		boxWeapon.SetActive(true);
		boxItem.SetActive(false);
		btnChoseWeapon.image.sprite = sprPress;
		btnChoseItem.image.sprite = sprUnPress;
	}
	public void ChoseBoxItem(){
		Singleton<SoundManager>.Instance.PlaySoundButtonClick();
		boxWeapon.SetActive(false);
		boxItem.SetActive(true);
		btnChoseWeapon.image.sprite = sprUnPress;
		btnChoseItem.image.sprite = sprPress;
	}

	public void ShowButtonUnlockBox(){
		Singleton<SoundManager>.Instance.PlaySoundButtonClick();
		btnUnlockBox4.SetActive(true);
		DeactiveAllButton();
	}

	/// <summary>
	/// True when any weapon slot holds a value other than -1; an empty array gives false.
	/// </summary>
	public bool CheckBoxContent(){
		for(int i = 0; i < listDataWeapon.Length; i++){
			if(listDataWeapon[i] != -1)
				return true;
		}
		return false;
	}

	public void CheckStatusWeaponBox4(){
		if(PlayerPrefs.HasKey(NameObject.WeaponBox4)){
			btnLockWeaponBox4.SetActive(false);
		}else{
			Debug.Log("khong ton tai key box 4");
		}
	}
	public void UnlockWeaponBox4(){
		
			if(TSingleton<DataGame>.Instance.gem >= priceGameUnlockWeaponBox4  ){
				// The key check keeps gems from being charged again once box 4 is unlocked.
				if(!PlayerPrefs.HasKey(NameObject.WeaponBox4)){
					TSingleton<DataGame>.Instance.gem -= priceGameUnlockWeaponBox4;
					TSingleton<DataGame>.Instance.SaveGem();
					ShopUpgradeManager.instance.UpdateGem();

					TSingleton<DataGame>.Instance.SaveKeyData(NameObject.WeaponBox4, 1);
					btnLockWeaponBox4.SetActive(false);
					Singleton<SoundManager>.Instance.PlayClip(SoundType.Unlock);

					btnUnlockBox4.SetActive(false);
				}
			}else{
				
				// With 12 gems against the price of 20, the panel reads "You need 8 gems".
				int youNeedGem = priceGameUnlockWeaponBox4 - TSingleton<DataGame>.Instance.gem;
				txtYouNeed.text = "You need " +  youNeedGem + " gems to complete your Unlock";
				txtNameWeaponPanel.text = "Bag";
				imgWeaponPanel.sprite = sprBox;
				imgWeaponPanel.SetNativeSize();
				imgWeaponPanel.transform.localScale = Vector3.one * 2;
				ShopUpgradeManager.instance.isMoreCoin = false;
				enoughPanel.SetActive(true);
				Singleton<SoundManager>.Instance.PlayClip(SoundType.ButtonClick);
			}
		

	}

}
