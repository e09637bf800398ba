// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms (not the Unity engine's types): the sign-in
// platform interfaces; the platform itself is set by the sign-in stand-in (PlayGamesPlatform.Activate).
using System;

namespace UnityEngine.SocialPlatforms
{
    /// <summary>The signed-in player of a social platform.</summary>
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    /// <summary>A social platform (leaderboards, sign-in).</summary>
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    /// <summary>Entry point to the active social platform.</summary>
    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active { get; set; }
        public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
    }
}
