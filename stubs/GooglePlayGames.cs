// Stand-in for the Google Play Games plug-in, a sign-in service (plain stand-in, not rebuilt): sign-in
// takes the machine's local user, scores are kept by leaderboard id, and the platform's screens are log lines.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        readonly Dictionary<string, long> scores = new();

        public static PlayGamesPlatform Instance { get; private set; }
        public ILocalUser localUser => this;
        public bool authenticated { get; private set; }
        public string userName => Environment.UserName;

        // The platform lives as long as the app, so a second call keeps the first one.
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance ??= new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void Authenticate(Action<bool> callback) => Authenticate(callback, true);

        public void Authenticate(Action<bool> callback, bool silent)
        {
            authenticated = true;
            callback(true);
        }

        public void SignOut() => authenticated = false;

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }

        public void ShowLeaderboardUI() => Debug.Log("Leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));

        public void ShowAchievementsUI() => Debug.Log("Achievements opened");
    }
}
