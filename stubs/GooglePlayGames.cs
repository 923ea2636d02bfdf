// Stand-in for the Google Play Games plugin (sign-in, leaderboards, achievements and turn-based
// matches): plain. Scores, achievements and leaderboards shown go to the log; sign-in and a new
// match succeed on a later step, unless a test's own call set Refuse.
using System;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        /// <summary>Only a test's own call sets this; a new scene clears it.</summary>
        public static bool Refuse;

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public BasicApi.Multiplayer.TurnBasedMultiplayerClient TurnBased { get; } = new BasicApi.Multiplayer.TurnBasedMultiplayerClient();

        public void ShowLeaderboardUI(string leaderboardId) { Debug.Log("Play Games: leaderboard " + leaderboardId + " shown"); }

        public void ReportProgress(string achievementId, double progress, Action<bool> callback)
        {
            Debug.Log("Play Games: achievement " + achievementId + " at " + progress + "%");
            EngineHost.Later(() => callback(true));
        }

        public void ReportScore(long score, string leaderboardId, Action<bool> callback)
        {
            Debug.Log("Play Games: score " + score + " posted to " + leaderboardId);
            EngineHost.Later(() => callback(true));
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus { Success = 1, InternalError = -2 }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class TurnBasedMatch { }
    public class Invitation { }

    public class TurnBasedMultiplayerClient
    {
        public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, Action<bool, TurnBasedMatch> callback)
        {
            Debug.Log("Play Games: invitation screen for " + minOpponents + " to " + maxOpponents + " opponents");
            EngineHost.Later(() =>
            {
                bool started = !PlayGamesPlatform.Refuse;
                Debug.Log("Play Games: " + (started ? "match started" : "match failed"));
                callback(started, started ? new TurnBasedMatch() : null);
            });
        }
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
}
