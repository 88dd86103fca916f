// Stand-in for Unity's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms), a sign-in and
// game service: the default platform stands for the phone's own game service and keeps what is
// reported in memory. Setting: SOCIAL_SIGN_IN, "refused" when the player declines to sign in.
namespace UnityEngine
{
    using System;
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        /// <summary>
        /// Unity picks Game Center on iOS and Local elsewhere, but this stub starts every platform
        /// on Local.
        /// </summary>
        public static ISocialPlatform Active = new Local();

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void ShowAchievementsUI()
        {
            Active.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    using System;
    using System.Collections.Generic;

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    public class Local : ISocialPlatform, ILocalUser
    {
        private bool authenticated;
        protected Dictionary<string, double> achievements = new Dictionary<string, double>();
        protected Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

        public ILocalUser localUser
        {
            get { return this; }
        }

        public void Authenticate(Action<bool> callback)
        {
            // Unity's Local signs every user in, but here the setting can refuse.
            authenticated = Environment.GetEnvironmentVariable("SOCIAL_SIGN_IN") != "refused";
            Debug.Log(GetType().Name + ": local user " + (authenticated ? "signed in" : "not signed in"));
            callback(authenticated);
        }

        // A report made before sign-in is answered with false and kept nowhere.
        protected void Report(string what, Action record, Action<bool> callback)
        {
            if (authenticated)
                record();
            Debug.Log(GetType().Name + ": " + what + (authenticated ? "" : " refused, not signed in"));
            callback(authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Report(achievementID + " progress " + progress + " %", () => achievements[achievementID] = progress, callback);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Report("score " + score + " on " + board, () => Board(board).Add(score), callback);
        }

        protected List<long> Board(string board)
        {
            if (!scores.ContainsKey(board))
                scores[board] = new List<long>();
            return scores[board];
        }

        public void ShowAchievementsUI()
        {
            Debug.Log(GetType().Name + " achievements screen:");
            foreach (KeyValuePair<string, double> achievement in achievements)
                Debug.Log("  " + achievement.Key + " " + achievement.Value);
        }

        public void ShowLeaderboardUI()
        {
            foreach (string board in scores.Keys)
                ShowLeaderboardUI(board);
        }

        public void ShowLeaderboardUI(string board)
        {
            Debug.Log(GetType().Name + " leaderboard screen " + board + ": " + string.Join(", ", Board(board)));
        }
    }
}
