using UniRx;

namespace CustomEventQueue
{
    /// <summary>
    /// A queued job: it must emit OnNext once when done, or the queue waits for its timeout.
    /// </summary>
    public delegate IObservable<UniRx.Unit> AsyncDelegate(EventParam e);
}
