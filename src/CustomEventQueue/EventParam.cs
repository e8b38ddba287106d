using System;

namespace CustomEventQueue
{
    
    /// <summary>
    /// All custom event must inherit this class
    /// </summary>
    public class EventParam
    {

    }

    /// <summary>
    /// General event that will inform callback after last event has completed.
    /// </summary>
    public class QueueParam : EventParam
    {
        /// <summary>
        /// Only stores the action; calling it is left to whoever handles the event.
        /// </summary>
        public Action OncompleteCallback { get; private set; }

        public QueueParam(Action onCompleteCallback)
        {
            this.OncompleteCallback = onCompleteCallback;
        }
    }
}
