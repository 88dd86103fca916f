// Stand-in for the rest of Google Play Games (GooglePlayGames), a sign-in and game service: it keeps
// what is reported as the default platform does, and an incremental achievement's steps.
namespace GooglePlayGames
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.SocialPlatforms;

    public class PlayGamesPlatform : Local
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

        public static void Activate()
        {
            Social.Active = Instance;
            Debug.Log("PlayGamesPlatform activated");
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            Report(achievementID + " incremented by " + steps + " step", () => achievements[achievementID] = achievements.GetValueOrDefault(achievementID) + steps, callback);
        }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }

    public class TurnBasedMatch
    {
    }
}
