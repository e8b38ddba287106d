/*
 * Runs asynchronous operations one at a time, in the order they are queued. QueueAsync starts a
 * call at once when idle, or appends it to four parallel queues when busy. ProcessNextInQueue
 * starts the next call when the running one emits a value, fails or times out. Handlers can also
 * be registered per EventParam type, and QueueEvent pushes every handler for that type through the
 * same serial queue with one shared event object.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace CustomEventQueue
{
    public class AsyncCallManager : PelraNex.Utils.Singleton<AsyncCallManager>
    {
        [SerializeField]
        private bool isRunningAsyncCall;

        /// <summary>
        /// Handlers are keyed by the type's simple Name, so types with the same name in different
        /// namespaces share one list.
        /// </summary>
        Dictionary<string, List<AsyncDelegate>> queueList;
        /// <summary>
        /// The four queues are enqueued and dequeued together and must stay the same length,
        /// because entry n of each belongs to the same pending call.
        /// </summary>
        Queue<AsyncDelegate> AsyncQueue;
        Queue<EventParam> AsyncParamQueue;
        Queue<Action<bool>> CompleteCallbackQueue;
        Queue<int> TimeOutQueue;

        void Awake()
        {
            this.isRunningAsyncCall = false;
            // DontDestroyOnLoad works only on root objects, so it is skipped when this object has
            // a parent.
            if (transform.parent == null)
            {
                DontDestroyOnLoad(gameObject);
            }
            queueList = new Dictionary<string, List<AsyncDelegate>>();
            AsyncQueue = new Queue<AsyncDelegate>();
            AsyncParamQueue = new Queue<EventParam>();
            CompleteCallbackQueue = new Queue<Action<bool>>();
            TimeOutQueue = new Queue<int>();
        }

        public void QueueAsync(AsyncDelegate func,
                                    EventParam e = null,
                                    Action<bool> completeCallback = null,
                                    int timeoutSeconds = 10)
        {
            if (isRunningAsyncCall)
            {
                AsyncQueue.Enqueue(func);
                AsyncParamQueue.Enqueue(e);
                CompleteCallbackQueue.Enqueue(completeCallback);
                TimeOutQueue.Enqueue(timeoutSeconds);
            }
            else
            {
                isRunningAsyncCall = true;
                // The queue advances only when the observable emits or ends in an error, including
                // the timeout (10 seconds by default). A delegate that does neither leaves the
                // flag set, and later calls keep waiting.
                func(e).Timeout(new TimeSpan(0, 0, timeoutSeconds))
                       .CatchIgnore((Exception ex) =>
                   {
                       // CatchIgnore swallows the error, so a failure or timeout reaches the
                       // caller only as completeCallback(false), after the next call has been
                       // started.
                       ProcessNextInQueue();
                       if (completeCallback != null)
                           completeCallback(false);
                   })
                       .Subscribe(_ =>
                   {
                       // Runs for every emitted value, so an observable that emits twice advances
                       // the queue twice and reports success twice.
                       ProcessNextInQueue();
                       if (completeCallback != null)
                           completeCallback(true);
                   });
            }
        }

        /// <summary>
        /// Registering the same delegate twice makes it run twice per QueueEvent.
        /// </summary>
        public void Subscribe<T>(AsyncDelegate asyncOp) where T : EventParam
        {
            string keyName = typeof(T).Name;
            if (!queueList.ContainsKey(keyName))
                queueList.Add(keyName, new List<AsyncDelegate>());
            queueList[keyName].Add(asyncOp);
        }

        public void Unsubscribe<T>(AsyncDelegate asyncOp) where T : EventParam
        {
            string keyName = typeof(T).Name;
            if (!queueList.ContainsKey(keyName))
                return;
            // List.Remove drops only the first matching entry and ignores an unknown delegate.
            queueList[keyName].Remove(asyncOp);
        }

        /// <summary>
        /// Removes all handlers for T; calls already waiting in the serial queue still run.
        /// </summary>
        public void ClearQueue<T>()
        {
            string keyName = typeof(T).Name;
            if (!queueList.ContainsKey(keyName))
                return;
            queueList.Remove(keyName);
        }

        /// <summary>
        /// With no handlers for T, nothing runs and OnQueueCompleted is never called. Otherwise
        /// handlers are queued in registration order and only the last one carries a callback;
        /// since calls run serially, it fires after all of them, whatever their success. For
        /// example, with handlers A, B and C, C's completion calls OnQueueCompleted.
        /// </summary>
        public void QueueEvent<T>(T customEvent, Action OnQueueCompleted = null,
                                  int timeoutSecondsPerAsyncCall = 10) where T : EventParam
        {
            string keyName = typeof(T).Name;
            if (queueList.ContainsKey(keyName) && queueList[keyName].Count > 0)
            {
                List<AsyncDelegate> asyncOperationsQueue = queueList[keyName];
                for (int i = 0; i < asyncOperationsQueue.Count - 1; i++)
                {
                    QueueAsync(asyncOperationsQueue[i], customEvent, null, timeoutSecondsPerAsyncCall);
                }
                QueueAsync(asyncOperationsQueue[asyncOperationsQueue.Count - 1], customEvent, (isSuccess) =>
                {
                    if (OnQueueCompleted != null)
                        OnQueueCompleted();
                }, timeoutSecondsPerAsyncCall);
            }
        }

        private void ProcessNextInQueue()
        {
            // The flag is cleared first so that the nested QueueAsync starts the dequeued call
            // instead of queuing it again.
            isRunningAsyncCall = false;
            if (AsyncQueue.Count > 0)
                QueueAsync(AsyncQueue.Dequeue(), AsyncParamQueue.Dequeue(), CompleteCallbackQueue.Dequeue(), TimeOutQueue.Dequeue());
        }

    }
}
