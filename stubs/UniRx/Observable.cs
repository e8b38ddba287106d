// Stand-in for UniRx (UniRx.Observable): Create, Subscribe, Timeout and CatchIgnore, all on the main thread.
using System;
using System.Runtime.ExceptionServices;

namespace UniRx
{
    public static class Observable
    {
        /// <summary>
        /// The subscribe function runs at once on Subscribe. Notifications after the first
        /// OnError/OnCompleted are dropped, and the function's disposable is disposed then.
        /// </summary>
        public static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe)
        {
            return new CreateObservable<T>(subscribe);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }

        /// <summary>
        /// Raises TimeoutException through OnError when no notification arrives within dueTime;
        /// the wait starts again at each OnNext. Measured on the engine's unscaled frame clock.
        /// </summary>
        public static IObservable<T> Timeout<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            return new TimeoutObservable<T>(source, dueTime);
        }

        /// <summary>
        /// On an error of type TException: calls errorAction, then completes instead of erroring.
        /// </summary>
        public static IObservable<T> CatchIgnore<T, TException>(this IObservable<T> source, Action<TException> errorAction)
            where TException : Exception
        {
            return new CatchIgnoreObservable<T, TException>(source, errorAction);
        }
    }

    /// <summary>
    /// Passes notifications on until the first OnError/OnCompleted or Dispose, then releases the
    /// upstream subscription.
    /// </summary>
    class SafeObserver<T> : IObserver<T>, IDisposable
    {
        IObserver<T> downstream;
        IDisposable upstream;
        bool stopped;

        public SafeObserver(IObserver<T> downstream)
        {
            this.downstream = downstream;
        }

        public bool IsStopped
        {
            get { return stopped; }
        }

        public void SetUpstream(IDisposable subscription)
        {
            if (stopped)
            {
                if (subscription != null)
                    subscription.Dispose();
            }
            else
            {
                upstream = subscription;
            }
        }

        public void OnNext(T value)
        {
            if (!stopped)
                downstream.OnNext(value);
        }

        public void OnError(Exception error)
        {
            if (stopped)
                return;
            stopped = true;
            try
            {
                downstream.OnError(error);
            }
            finally
            {
                ReleaseUpstream();
            }
        }

        public void OnCompleted()
        {
            if (stopped)
                return;
            stopped = true;
            try
            {
                downstream.OnCompleted();
            }
            finally
            {
                ReleaseUpstream();
            }
        }

        public void Dispose()
        {
            stopped = true;
            ReleaseUpstream();
        }

        void ReleaseUpstream()
        {
            IDisposable subscription = upstream;
            upstream = null;
            if (subscription != null)
                subscription.Dispose();
        }
    }

    class CreateObservable<T> : IObservable<T>
    {
        readonly Func<IObserver<T>, IDisposable> subscribe;

        public CreateObservable(Func<IObserver<T>, IDisposable> subscribe)
        {
            this.subscribe = subscribe;
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            SafeObserver<T> safe = new SafeObserver<T>(observer);
            safe.SetUpstream(subscribe(safe));
            return safe;
        }
    }

    class ActionObserver<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        bool stopped;

        public ActionObserver(Action<T> onNext)
        {
            this.onNext = onNext;
        }

        public void OnNext(T value)
        {
            if (!stopped && onNext != null)
                onNext(value);
        }

        public void OnError(Exception error)
        {
            if (stopped)
                return;
            stopped = true;
            // There is no error handler, so the error is thrown, as UniRx does.
            ExceptionDispatchInfo.Capture(error).Throw();
        }

        public void OnCompleted()
        {
            if (stopped)
                return;
            stopped = true;
        }
    }

    class TimeoutObservable<T> : IObservable<T>
    {
        readonly IObservable<T> source;
        readonly TimeSpan dueTime;

        public TimeoutObservable(IObservable<T> source, TimeSpan dueTime)
        {
            this.source = source;
            this.dueTime = dueTime;
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            TimeoutSink sink = new TimeoutSink(observer, (float)dueTime.TotalSeconds);
            sink.Run(source);
            return sink;
        }

        class TimeoutSink : IObserver<T>, IDisposable
        {
            readonly SafeObserver<T> downstream;
            readonly float seconds;
            IDisposable timer;

            public TimeoutSink(IObserver<T> observer, float seconds)
            {
                downstream = new SafeObserver<T>(observer);
                this.seconds = seconds;
            }

            public void Run(IObservable<T> source)
            {
                StartTimer();
                downstream.SetUpstream(source.Subscribe(this));
            }

            void StartTimer()
            {
                StopTimer();
                timer = MainThreadDispatcher.Schedule(seconds, OnTimeout);
            }

            void StopTimer()
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
            }

            void OnTimeout()
            {
                timer = null;
                if (downstream.IsStopped)
                    return;
                downstream.OnError(new TimeoutException());
            }

            public void OnNext(T value)
            {
                if (downstream.IsStopped)
                    return;
                StartTimer();
                downstream.OnNext(value);
            }

            public void OnError(Exception error)
            {
                StopTimer();
                downstream.OnError(error);
            }

            public void OnCompleted()
            {
                StopTimer();
                downstream.OnCompleted();
            }

            public void Dispose()
            {
                StopTimer();
                downstream.Dispose();
            }
        }
    }

    class CatchIgnoreObservable<T, TException> : IObservable<T> where TException : Exception
    {
        readonly IObservable<T> source;
        readonly Action<TException> errorAction;

        public CatchIgnoreObservable(IObservable<T> source, Action<TException> errorAction)
        {
            this.source = source;
            this.errorAction = errorAction;
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            CatchSink sink = new CatchSink(observer, errorAction);
            sink.Downstream.SetUpstream(source.Subscribe(sink));
            return sink.Downstream;
        }

        class CatchSink : IObserver<T>
        {
            public readonly SafeObserver<T> Downstream;
            readonly Action<TException> errorAction;

            public CatchSink(IObserver<T> observer, Action<TException> errorAction)
            {
                Downstream = new SafeObserver<T>(observer);
                this.errorAction = errorAction;
            }

            public void OnNext(T value)
            {
                Downstream.OnNext(value);
            }

            public void OnError(Exception error)
            {
                if (Downstream.IsStopped)
                    return;
                TException caught = error as TException;
                if (caught == null)
                {
                    Downstream.OnError(error);
                    return;
                }
                // If errorAction throws, the exception escapes here and nothing reaches downstream
                // in this stub; UniRx's Catch passes that exception to the observer's OnError.
                errorAction(caught);
                Downstream.OnCompleted();
            }

            public void OnCompleted()
            {
                Downstream.OnCompleted();
            }
        }
    }
}
