using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the gem and coin packs through the store; listGemPack and listCoinPack hold the amount of
/// each pack, in the order of the product ids.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{
	public static IAPManager Instance;

	/// <summary>
	/// The gems of packs 1 to 4.
	/// </summary>
	public int[] listGemPack;
	/// <summary>
	/// The coins of packs 1 to 4.
	/// </summary>
	public int[] listCoinPack;

	static string[] gemPackIds = { "gem_pack_1", "gem_pack_2", "gem_pack_3", "gem_pack_4" };
	static string[] coinPackIds = { "coin_pack_1", "coin_pack_2", "coin_pack_3", "coin_pack_4" };

	IStoreController storeController;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		foreach (var id in gemPackIds)
		{
			builder.AddProduct(id);
		}
		foreach (var id in coinPackIds)
		{
			builder.AddProduct(id);
		}
		UnityPurchasing.Initialize(this, builder);
	}

	public void BuyGem1()
	{
		storeController.InitiatePurchase(gemPackIds[0]);
	}

	public void BuyGem2()
	{
		storeController.InitiatePurchase(gemPackIds[1]);
	}

	public void BuyGem3()
	{
		storeController.InitiatePurchase(gemPackIds[2]);
	}

	public void BuyGem4()
	{
		storeController.InitiatePurchase(gemPackIds[3]);
	}

	public void BuyCoin1()
	{
		storeController.InitiatePurchase(coinPackIds[0]);
	}

	public void BuyCoin2()
	{
		storeController.InitiatePurchase(coinPackIds[1]);
	}

	public void BuyCoin3()
	{
		storeController.InitiatePurchase(coinPackIds[2]);
	}

	public void BuyCoin4()
	{
		storeController.InitiatePurchase(coinPackIds[3]);
	}

	public void OnInitialized(IStoreController controller)
	{
		storeController = controller;
	}

	/// <summary>
	/// A paid pack: adds, saves and shows its gems or coins.
	/// </summary>
	public void ProcessPurchase(PurchaseEventArgs e)
	{
		string id = e.purchasedProduct.definition.id;
		int index = Array.IndexOf(gemPackIds, id);
		if (index >= 0)
		{
			TSingleton<DataGame>.Instance.gem += listGemPack[index];
			TSingleton<DataGame>.Instance.SaveGem();
			ShopUpgradeManager.instance.UpdateGem();
		}
		else
		{
			index = Array.IndexOf(coinPackIds, id);
			TSingleton<DataGame>.Instance.coin += listCoinPack[index];
			TSingleton<DataGame>.Instance.SaveCoin();
			ShopUpgradeManager.instance.UpdateCoin();
		}
	}

	public void OnPurchaseFailed(Product product)
	{
		ShopUpgradeManager.instance.notification.ShowNotification("Sorry!", "Purchase failed");
	}
}
