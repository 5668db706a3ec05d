using System.Threading;
using System;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    /// <summary>
    /// A work item to be passed to the thread pool.
    /// </summary>
    /// <remarks><para>This item will contain a work id, timeout property, a state object and a callback.</para>
    /// <para>This is implemented as a concrete class to allow for introducing a new version later, which may contain more features.</para>
    public class ThreadWorkItem
    {
        /// <summary>
        /// Work items throw by default, so an exception escaping the callback is rethrown on the
        /// pool thread after the events run.
        /// </summary>
        public ThreadWorkItem(WaitCallback callBack)
        {
            WorkCallBack = callBack ?? throw new ArgumentNullException("callBack");
            // Ticks from the local clock; two items created within the same tick share an id, so
            // it is not unique.
            WorkId = DateTime.Now.Ticks;
            ThrowException = true;
        }

        public ThreadWorkItem(WaitCallback callBack, object state)
            : this(callBack)
        {
            State = state;
        }

        public long WorkId { get; private set; }
        public bool ThrowException { get; private set; }
        public WaitCallback WorkCallBack { get; private set; }
        public object State { get; set; }
        public TimeSpan Timeout { get; set; }
        /// <summary>
        /// Free slot for the dispatcher; BalancedReliableThreadCycle stores a bool here and casts
        /// it back.
        /// </summary>
        public object Tag { get; set; }
    }

    /// <summary>
    /// A specialised event argument that holds the completed work item and whether the work has resulted in an exception or not.
    /// </summary>
    public class ThreadWorkItemEventArgs : EventArgs
    {
        public ThreadWorkItemEventArgs(ThreadWorkItem work, Exception ex)
        {
            Work = work;
            Exception = ex;
        }

        public ThreadWorkItem Work { get; private set; }
        public Exception Exception { get; private set; }
    }
}
