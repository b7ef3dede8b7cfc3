// Stand-in for the Play Games plugin's sign-in and leaderboards (GooglePlayGames, UnityEngine.Social).
// There is no games service here: the local player signs in at once, reported scores are kept
// per board for this launch, and the boards are printed instead of shown.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using StandIn;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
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
    public class PlayGamesPlatform
    {
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
        }

        public static void Activate()
        {
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                Host.Print("signed in: local player");
                callback(true);
            }
        }

        static readonly SortedDictionary<string, long> best = new SortedDictionary<string, long>();

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            best[board] = best.TryGetValue(board, out long old) ? Math.Max(old, score) : score;
            Host.Print("leaderboard " + board + ": reported " + score);
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            Host.Print("leaderboards: " + string.Join(", ", best.Select(b => b.Key + " best " + b.Value)));
        }
    }
}
