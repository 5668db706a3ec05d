using System;
using System.Threading;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    /// <summary>
    /// Wraps the system thread pool so callers can learn when each item finishes and wait for all
    /// outstanding items.
    /// </summary>
    public interface ITrackingThreadPool
    {
        /// <summary>
        /// Adds a method for execution on a thread pool thread with a null state.
        /// </summary>
        /// <param name="callBack">A WaitCallback representing the method to be executed.</param>
        void QueueUserWorkItem(WaitCallback callBack);

        /// <summary>
        /// Adds a method for execution on a thread pool thread.
        /// </summary>
        /// <param name="callBack">A WaitCallback representing the method to be executed.</param>
        /// <param name="state">An object containing data to be used by the method.</param>
        void QueueUserWorkItem(WaitCallback callBack, object state);

        /// <summary>
        /// Adds a <see cref="ThreadWorkItem"/> object for execution on a thread pool thread.
        /// </summary>
        /// <param name="work">A WaitCallback representing the method to be executed.</param>
        void QueueUserWorkItem(ThreadWorkItem work);

        /// <summary>
        /// An event that will be invoked when work is completed - on the same thread as the completing work.
        /// </summary>
        event EventHandler<ThreadWorkItemEventArgs> WorkCompleted;

        /// <summary>
        /// An event that will be invoked when work completes in error - on the same thread as the completing work.
        /// </summary>
        event EventHandler<ThreadWorkItemEventArgs> WorkError;

        /// <summary>
        /// Waits until the dispatched threadpool threads all complete.
        /// </summary>
        /// <param name="timeout">The timeout period of waiting for all threads to be completed.</param>
        /// <returns>True if all threads complete successfully within given timeout period, otherwise false.</returns>
        bool WaitForAllThreads(TimeSpan timeout);

        /// <summary>
        /// Waits until the dispatched threadpool threads all complete.
        /// </summary>
        /// <param name="timeout">The timeout period of waiting for all threads to be completed in milli seconds.</param>
        /// <returns>True if all threads complete successfully within given timeout period, otherwise false.</returns>
        bool WaitForAllThreads(int timeout);
    }
}
