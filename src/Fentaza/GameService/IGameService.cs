/*
 * Declares game-service contracts in two styles: ILeaderboard, IAchievement and ICloudSave deliver
 * typed result objects through GameServiceDelegate, while their Service counterparts report init,
 * authentication and some operations as plain bool callbacks. INativeGameService and IGameService
 * cover shared initialization. Most operations return nothing and report through a callback, so
 * results are only available inside that callback.
 */
using System;

namespace Fentaza.GameService
{
    /// <summary>
    /// Constrains T to GameServiceResult, so a handler always receives that type or a subtype, such
    /// as LeaderboardResult for SubmitScore.
    /// </summary>
    public delegate void GameServiceDelegate<T>(T result) where T : GameServiceResult;

    public interface INativeGameService
    {
        bool IsAuthenticated { get; }

        bool IsServiceReady { get; }

        void Init(Action<bool> onInitComplete);

        void Authenticate(Action<bool> onAuthenticated);
    }

    public interface IGameService
    {
        /// <summary>
        /// The callback is optional and defaults to null, so Init can be called without one.
        /// </summary>
        void Init(GameServiceDelegate<GameServiceResult> callback = null);
    }

    public interface ILeaderboard
    {
        bool IsAuthenticated { get; }

        void Authenticate(GameServiceDelegate<GameServiceAuthenticateResult> onAuthenticated);

        void Init(GameServiceDelegate<GameServiceResult> callback);

        void SubmitScore(string leaderboardKey, int score, GameServiceDelegate<LeaderboardResult> result);

        void ShowView(GameServiceDelegate<GameServiceResult> result);
    }

    public interface ILeaderboardService
    {
        bool IsAuthenticated { get; }

        void Authenticate(Action<bool> onAuthenticated);

        void Init(Action<bool> onInitComplete);

        /// <summary>
        /// Unlike ILeaderboard.SubmitScore, the outcome comes back only as a bool, with no result
        /// object.
        /// </summary>
        void SubmitScore(string leaderboardKey, int score, Action<bool> success);

        /// <summary>
        /// Takes no callback, so the caller gets no signal about the view.
        /// </summary>
        void ShowView();
    }

    public interface IAchievement
    {
        bool IsAuthenticated { get; }

        void Authenticate(GameServiceDelegate<GameServiceAuthenticateResult> onAuthenticated);

        void Init(GameServiceDelegate<GameServiceResult> callback);

        void TriggerAchievement(string achievementId, GameServiceDelegate<AchievementResult> callback);

        void ShowView(GameServiceDelegate<GameServiceResult> callback);
    }

    public interface IAchievementService
    {
        bool IsAuthenticated { get; }

        void Authenticate(Action<bool> onAuthenticated);

        void Init(Action<bool> onInitComplete);

        /// <summary>
        /// Keeps the typed callbacks of IAchievement for triggering and showing; only Authenticate
        /// and Init switch to bool.
        /// </summary>
        void TriggerAchievement(string achievementId, GameServiceDelegate<AchievementResult> callback);

        void ShowView(GameServiceDelegate<GameServiceResult> callback);
    }

    public interface ICloudSave
    {
        bool IsAuthenticated { get; }

        void Authenticate(GameServiceDelegate<GameServiceAuthenticateResult> onAuthenticated);

        void Init(GameServiceDelegate<GameServiceResult> callback);

        /// <summary>
        /// Reports existence through a CloudSaveCheckResult in a callback rather than a return
        /// value.
        /// </summary>
        void IsExist(string key, GameServiceDelegate<CloudSaveCheckResult> isExist);

        void Download(string key, GameServiceDelegate<CloudSaveResult> result);

        void Upload(string key, string data, GameServiceDelegate<CloudSaveResult> result);

        void Delete(string key, GameServiceDelegate<CloudSaveDeleteResult> result);
    }

    public interface ICloudSaveService
    {
        bool IsAuthenticated { get; }

        void Authenticate(Action<bool> onAuthenticated);

        void Init(Action<bool> onInitComplete);

        void IsExist(string key, GameServiceDelegate<CloudSaveCheckResult> isExist);

        void Download(string key, GameServiceDelegate<CloudSaveResult> result);

        void Upload(string key, string data, GameServiceDelegate<CloudSaveResult> result);

        /// <summary>
        /// Delete is the only cloud operation here reduced to a bool; IsExist, Download and Upload
        /// keep their typed results.
        /// </summary>
        void Delete(string key, Action<bool> result);
    }
}
