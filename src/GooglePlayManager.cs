/*
 * Makes Google Play Games the active Social platform on Start and signs the local user in, logging
 * success or failure.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GooglePlayManager : TSingleton<GooglePlayManager>
{
    static System.Action<bool> loginCallback;
    static System.Action<bool> scoreCallback;

    // Start is called before the first frame update
    void Start()
    {
        Login();
    }

    public void Login()
    {
        ConfigGooglePlayGame();
    }

    /// <summary>
    /// Requests sign-in if needed and opens the leaderboard UI right after the request; a failed
    /// sign-in is only logged.
    /// </summary>
    void showHiScore()
    {
        if (!Social.localUser.authenticated)
        {
            // authenticate user:
            Social.localUser.Authenticate((bool success) =>
            {
                if (!success)
                {
                    Debug.Log("Logging in; Failed");
                    return;
                }
            });
        }
        Social.Active.ShowLeaderboardUI();
    }

    public void ConfigGooglePlayGame()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.DebugLogEnabled = true;
        // InitializeInstance must come before Activate, which makes PlayGamesPlatform
        // Social.Active so Social.localUser below refers to Play Games.
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();

        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Login Success!");
            }

            else
            {
                Debug.Log("Login Failed!");
            }
        });
    }
}
