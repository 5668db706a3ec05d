/*
 * A thread pool that takes work as callbacks or as ThreadWorkItem objects. It can wait for all
 * threads within a timeout, and it raises events when work completes or fails.
 */
namespace AR.Cloud.Common.Classic.Storage.Queue
{
    using System;
    using System.Threading;

    public interface ITrackingThreadPool
    {
        void QueueUserWorkItem(WaitCallback callBack);
        void QueueUserWorkItem(WaitCallback callBack, object state);
        void QueueUserWorkItem(ThreadWorkItem workItem);
        /// <summary>
        /// Both overloads return a bool and differ only in how the timeout is given, as a TimeSpan
        /// or in milliseconds.
        /// </summary>
        bool WaitForAllThreads(TimeSpan timeout);
        bool WaitForAllThreads(int timeoutMs);
        event EventHandler<ThreadWorkItemEventArgs> WorkCompleted;
        event EventHandler<ThreadWorkItemEventArgs> WorkError;
    }
}
