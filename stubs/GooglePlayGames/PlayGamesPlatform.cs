// Stand-in for Play Games services, which can't be had here: sign-in always succeeds, and the
// leaderboards and achievements are kept in memory for this run only.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public bool authenticated;
        /// <summary>Each leaderboard's best score and each achievement's highest progress.</summary>
        public Dictionary<string, long> leaderboards = new Dictionary<string, long>();
        public Dictionary<string, double> achievements = new Dictionary<string, double>();

        /// <summary>Makes a new platform Social.Active.</summary>
        public static PlayGamesPlatform Activate()
        {
            var platform = new PlayGamesPlatform();
            Social.Active = platform;
            return platform;
        }

        public ILocalUser localUser { get { return this; } }

        /// <summary>
        /// The callback runs before Authenticate returns, while the real plugin calls back later,
        /// once sign-in has finished.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Debug.Log("Play Games: signed in");
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated)
                leaderboards[board] = Math.Max(score, leaderboards.GetValueOrDefault(board));
            callback(authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated)
                achievements[achievementID] = Math.Max(progress, achievements.GetValueOrDefault(achievementID));
            callback(authenticated);
        }

        /// <summary>
        /// Only writes each board's best score to the log, while the real call opens the Play Games
        /// leaderboard screen.
        /// </summary>
        public void ShowLeaderboardUI()
        {
            Debug.Log("Leaderboards:");
            foreach (KeyValuePair<string, long> board in leaderboards)
                Debug.Log("  " + board.Key + ": best " + board.Value);
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Achievements:");
            foreach (KeyValuePair<string, double> achievement in achievements)
                Debug.Log("  " + achievement.Key + ": " + achievement.Value.ToString("0.##") + "%" + (achievement.Value >= 100 ? ", unlocked" : ""));
        }
    }
}
