using UnityEngine;

/// <summary>
/// Holds the currency and progress values in memory and loads or saves them through PlayerPrefs.
/// </summary>
public class DataGame : TSingleton<DataGame> {

	/// <summary>
	/// The coin current.
	/// </summary>
	public int coin;
	/// <summary>
	/// The score of current.
	/// </summary>
	public int score;
	/// <summary>
	/// The number of gems.
	/// </summary>
	public int gem;
	/// <summary>
	/// The number of free spin.
	/// </summary>
	public int cardFree;
	/// <summary>
	/// The level player.
	/// </summary>
	public int levelPlayer;
	/// <summary>
	/// The experience.
	/// </summary>
	public float experience;
	/// <summary>
	/// The experience capacity.
	/// </summary>
	public float experienceCapacity;
	/// <summary>
	/// The level game.
	/// </summary>
	public LevelGame levelGame;
	
	// Use this for initialization
	void Start () 
	{
		GetData();
	}

	/// <summary>
	/// Geting the data.
	/// </summary>
	public void GetData()
	{
		this.coin = GetCoin ();
		this.score = GetScore ();
		this.gem = GetGem ();
		this.cardFree = GetCardFree ();
		this.levelPlayer = GetLevelPlayer ();
		this.experience = GetExperiencePlayer ();
		this.experienceCapacity = GetExperienceCapacityPlayer ();
	}
	
	/// <summary>
	/// Gets the experience player.
	/// </summary>
	/// <returns>The experience player.</returns>
	public float GetExperiencePlayer()
	{
		return PlayerPrefs.GetFloat (Config.ExperiencePlayer, 0);
	}

	/// <summary>
	/// Saves the experience player.
	/// </summary>
	public void SaveExperiencePlayer()
	{
		PlayerPrefs.SetFloat (Config.ExperiencePlayer, this.experience);
	}
	
	/// <summary>
	/// Saves the experience player.
	/// </summary>
	/// <param name="experienceIn">Experience in.</param>
	public void SaveExperiencePlayer(float experienceIn)
	{
		PlayerPrefs.SetFloat (Config.ExperiencePlayer, experienceIn);
	}

	/// <summary>
	/// Gets the experience capacity player.
	/// </summary>
	/// <returns>The experience capacity player.</returns>
	public float GetExperienceCapacityPlayer()
	{
		// A new player's experience capacity starts at 200.
		return PlayerPrefs.GetFloat (Config.ExperiencePlayerCapacity, 200);
	}

	/// <summary>
	/// Saves the experience capacity player.
	/// </summary>
	public void SaveExperienceCapacityPlayer()
	{
		PlayerPrefs.SetFloat (Config.ExperiencePlayerCapacity, this.experienceCapacity);
	}

	/// <summary>
	/// Saves the experience capacity player.
	/// </summary>
	/// <param name="experienceCapacityIn">Experience capacity in.</param>
	public void SaveExperienceCapacityPlayer(float experienceCapacityIn)
	{
		PlayerPrefs.SetFloat (Config.ExperiencePlayerCapacity, experienceCapacityIn);
	}

	/// <summary>
	/// Gets the level player.
	/// </summary>
	/// <returns>The level player.</returns>
	public int GetLevelPlayer()
	{
		// A new player starts at level 1, with 100 coins, 5 gems and 2 free cards.
		return PlayerPrefs.GetInt(Config.LevelPlayer, 1);
	}

	/// <summary>
	/// Saves the level player.
	/// </summary>
	public void SaveLevelPlayer()
	{
		PlayerPrefs.SetInt (Config.LevelPlayer, this.levelPlayer);
	}

	/// <summary>
	/// Saves the level player.
	/// </summary>
	/// <param name="levelIn">Level in.</param>
	public void SaveLevelPlayer(int levelIn)
	{
		PlayerPrefs.SetInt (Config.LevelPlayer, levelIn);
	}

	/// <summary>
	/// Gets the coin.
	/// </summary>
	/// <returns>The coin.</returns>
	public int GetCoin()
	{
		return PlayerPrefs.GetInt(Config.Coin, 100);
	}

	/// <summary>
	/// Gets the score.
	/// </summary>
	/// <returns>The score.</returns>
	public int GetScore()
	{
		return PlayerPrefs.GetInt (Config.Score, 0);
	}

	/// <summary>
	/// Saves the coin.
	/// </summary>
	/// <param name="coinIn">Coin in.</param>
	public void SaveCoin(int coinIn)
	{
		this.coin = coinIn;
		PlayerPrefs.SetInt (Config.Coin, this.coin);
	}

	/// <summary>
	/// Saves the coin.
	/// </summary>
	public void SaveCoin()
	{
		PlayerPrefs.SetInt (Config.Coin, this.coin);
	}
	
	/// <summary>
	/// Saves the score.
	/// </summary>
	/// <param name="scoreIn">Score in.</param>
	public void SaveScore(int scoreIn)
	{
		this.score = scoreIn;
		PlayerPrefs.SetInt (Config.Score, this.score);
	}
	
	/// <summary>
	/// Saves the score.
	/// </summary>
	public void SaveScore()
	{
		PlayerPrefs.SetInt (Config.Score, this.score);
	}

	/// <summary>
	/// Gets the gem.
	/// </summary>
	/// <returns>The gem.</returns>
	public int GetGem()
	{
		return PlayerPrefs.GetInt(Config.Gem, 5);
	}

	/// <summary>
	/// Saves the gem.
	/// </summary>
	/// <param name="gemIn">Gem in.</param>
	public void SaveGem(int gemIn)
	{
		this.gem = gemIn;
		PlayerPrefs.SetInt (Config.Gem, this.gem);
	}
	
	/// <summary>
	/// Saves the gem.
	/// </summary>
	public void SaveGem()
	{
		PlayerPrefs.SetInt (Config.Gem, this.gem);
	}

	/// <summary>
	/// Gets the card free.
	/// </summary>
	/// <returns>The card free.</returns>
	public int GetCardFree()
	{
		return PlayerPrefs.GetInt(Config.CardFree, 2);
	}
	
	/// <summary>
	/// Saves the card free.
	/// </summary>
	public void SaveCardFree()
	{
		PlayerPrefs.SetInt (Config.CardFree, this.cardFree);
	}
	
	/// <summary>
	/// Saves the card free.
	/// </summary>
	/// <param name="value">Value.</param>
	public void SaveCardFree(int value)
	{
		PlayerPrefs.SetInt (Config.CardFree, value);
	}

	/// <summary>
	/// Saves the key data in file player prefs with float.
	/// </summary>
	/// <param name="keyIn">Key in.</param>
	/// <param name="value">Value.</param>
	public void SaveKeyData(string keyIn, float value)
	{
		PlayerPrefs.SetFloat (keyIn, value);
	}

	/// <summary>
	/// Saves the key data in file player prefs with interger number.
	/// </summary>
	/// <param name="keyIn">Key in.</param>
	/// <param name="value">Value.</param>
	public void SaveKeyData(string keyIn, int value)
	{
		PlayerPrefs.SetInt (keyIn, value);
	}

	/// <summary>
	/// Saves the key data in file player prefs with string.
	/// </summary>
	/// <param name="keyIn">Key in.</param>
	/// <param name="value">Value.</param>
	public void SaveKeyData(string keyIn, string value)
	{
		PlayerPrefs.SetString (keyIn, value);
	}

	/// <summary>
	/// Loads the key data with float.
	/// </summary>
	/// <returns>The key data.</returns>
	/// <param name="keyIn">Key in.</param>
	/// <param name="value">Value.</param>
	public float GetKeyData(string keyIn, float value = 0)
	{
		return PlayerPrefs.GetFloat (keyIn);
	}
	
	/// <summary>
	/// Loads the key data with interger number.
	/// </summary>
	/// <returns>The key data.</returns>
	/// <param name="keyIn">Key in.</param>
	/// <param name="value">Value.</param>
	public int GetKeyData(string keyIn, int value = 0)
	{
		return PlayerPrefs.GetInt (keyIn);
	}
	
	/// <summary>
	/// Loads the key data with string.
	/// </summary>
	/// <returns>The key data.</returns>
	/// <param name="keyIn">Key in.</param>
	/// <param name="value">Value.</param>
	public string GetKeyData(string keyIn, string value = "")
	{
		return PlayerPrefs.GetString (keyIn);
	}
	
	/// <summary>
	/// Gets the key data with float default.
	/// </summary>
	/// <returns>The key data with default.</returns>
	/// <param name="keyIn">Key in.</param>
	/// <param name="value">Value.</param>
	public float GetKeyDataWithDefault(string keyIn, float value)
	{
		return PlayerPrefs.GetFloat (keyIn, value);
	}
	
	/// <summary>
	/// Gets the key data with interger number default.
	/// </summary>
	/// <returns>The key data with default.</returns>
	/// <param name="keyIn">Key in.</param>
	/// <param name="value">Value.</param>
	public int GetKeyDataWithDefault(string keyIn, int value)
	{
		return PlayerPrefs.GetInt (keyIn, value);
	}

	/// <summary>
	/// Checks the key data.
	/// </summary>
	/// <returns><c>true</c>, if key data has prefs file, <c>false</c> otherwise.</returns>
	/// <param name="keyIn">Key in.</param>
	public bool HasKeyData(string keyIn)
	{
		return PlayerPrefs.HasKey (keyIn);
	}
}
