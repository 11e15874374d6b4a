// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi), which can't be had here.
// Only the members the game calls: set-up, activation as the platform behind Unity's Social, sign-in,
// the leaderboard screen and the real-time messages of races, each printed. There are no other players.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi {
    public struct PlayGamesClientConfiguration {
        public class Builder {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames {
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
        static PlayGamesPlatform instance;
        public static bool DebugLogEnabled;

        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { instance = new PlayGamesPlatform(); }
        public static void Activate() { Social.Active = Instance; }

        public ILocalUser localUser => this;
        public void Authenticate(Action<bool> callback) {
            Debug.Log("Play Games: signed in");
            callback(true);
        }
        public void ShowLeaderboardUI() { Debug.Log("Play Games: leaderboard"); }

        public PlayGamesPlatform RealTime => this;
        public void SendMessageToAll(bool reliable, byte[] data) {
            Debug.Log("Play Games: sent " + (reliable ? "reliably " : "unreliably ") + BitConverter.ToString(data));
        }
    }
}
