// Stand-in for the Google Play Games plug-in, a sign-in and leaderboard service that is not rebuilt here:
// the local player is signed in at once, and each leaderboard's scores are kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        Dictionary<string, List<long>> boards = new();
        public bool authenticated { get; private set; }
        public ILocalUser localUser => this;

        public static void Activate() => Social.Active = Social.Active as PlayGamesPlatform ?? new PlayGamesPlatform();

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!boards.ContainsKey(board)) boards[board] = new();
            boards[board].Add(score);
            callback(true);
        }

        public void ShowLeaderboardUI(string board) =>
            Console.WriteLine("leaderboard " + board + ": " + string.Join(", ", boards.GetValueOrDefault(board, new()).OrderDescending()));
    }
}
