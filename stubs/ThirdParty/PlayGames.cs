// Stands in for the Play Games sign-in plugin (GooglePlayGames). It is not the real plugin: there is no
// account and no network; the local player is signed in as soon as they ask, and the leaderboard only prints a line.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Sign-in settings; the stand-in has none to hold.
    /// </summary>
    public class PlayGamesClientConfiguration
    {
        /// <summary>
        /// Builds a configuration.
        /// </summary>
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// The social platform that Activate puts behind UnityEngine.Social.
    /// </summary>
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;

        /// <summary>
        /// Stored only; the stand-in writes no plugin log.
        /// </summary>
        public static bool DebugLogEnabled { get; set; }

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        public ILocalUser localUser
        {
            get { return user; }
        }

        /// <summary>
        /// Makes a fresh platform (signed out) with the given settings.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform();
        }

        /// <summary>
        /// Makes the initialized platform UnityEngine.Social.Active.
        /// </summary>
        public static void Activate()
        {
            Social.Active = instance;
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboard shown");
        }
    }

    /// <summary>
    /// The local player: signs in when asked and reports success through the callback.
    /// </summary>
    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}
