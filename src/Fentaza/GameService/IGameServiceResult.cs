/*
 * Shared success flag plus an Exception for reporting a failed service call.
 */
using System;

namespace Fentaza.GameService
{
    public interface IGameServiceResult
    {
        bool IsSuccess { get; }

        Exception Error { get; }
    }
}
