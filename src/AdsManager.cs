using GoogleMobileAds.Api;

/// <summary>
/// Shows the interstitial on pause and game over, and the rewarded video behind the free gem and
/// coin packs.
/// </summary>
public class AdsManager : TSingleton<AdsManager>
{
	/// <summary>
	/// The gems one watched video gives.
	/// </summary>
	public int rewardGem = 20;
	/// <summary>
	/// The coins one watched video gives.
	/// </summary>
	public int rewardCoin = 200;

	InterstitialAd interstitial;
	RewardedAd rewardedAd;
	/// <summary>
	/// The video being shown pays gems when true, coins otherwise.
	/// </summary>
	bool isRewardGem;

	void Start()
	{
		interstitial = new InterstitialAd();
		interstitial.LoadAd();

		rewardedAd = new RewardedAd();
		rewardedAd.OnUserEarnedReward += HandleUserEarnedReward;
		rewardedAd.LoadAd();
	}

	/// <summary>
	/// Shows the interstitial unless RemoveAds is saved, then loads the next one.
	/// </summary>
	public void ShowInter()
	{
		if (DataGame.Instance.HasKeyData(Config.RemoveAds)) return;

		interstitial.Show();
		interstitial.LoadAd();
	}

	public void ShowVideoRewardGem()
	{
		isRewardGem = true;
		ShowVideoReward();
	}

	public void ShowVideoRewardCoin()
	{
		isRewardGem = false;
		ShowVideoReward();
	}

	void ShowVideoReward()
	{
		rewardedAd.Show();
		rewardedAd.LoadAd();
	}

	/// <summary>
	/// Pays the watched video: adds, saves and shows the gems or coins.
	/// </summary>
	void HandleUserEarnedReward(object sender, Reward args)
	{
		if (isRewardGem)
		{
			TSingleton<DataGame>.Instance.gem += rewardGem;
			TSingleton<DataGame>.Instance.SaveGem();
			ShopUpgradeManager.instance.UpdateGem();
		}
		else
		{
			TSingleton<DataGame>.Instance.coin += rewardCoin;
			TSingleton<DataGame>.Instance.SaveCoin();
			ShopUpgradeManager.instance.UpdateCoin();
		}
	}
}
