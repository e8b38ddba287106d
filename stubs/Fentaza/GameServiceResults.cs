// Stand-in for the Fentaza game-service SDK's result classes (Fentaza.GameService), which its interfaces name.
using System;

namespace Fentaza.GameService
{
    public class GameServiceResult : IGameServiceResult
    {
        public bool IsSuccess { get; protected set; }

        public Exception Error { get; protected set; }

        public GameServiceResult()
        {
        }

        internal GameServiceResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }
    }

    public class GameServiceAuthenticateResult : GameServiceResult
    {
    }

    public class LeaderboardResult : GameServiceResult
    {
    }

    public class AchievementResult : GameServiceResult
    {
    }

    public class CloudSaveCheckResult : GameServiceResult
    {
    }

    public class CloudSaveResult : GameServiceResult
    {
    }

    public class CloudSaveDeleteResult : GameServiceResult
    {
    }
}
