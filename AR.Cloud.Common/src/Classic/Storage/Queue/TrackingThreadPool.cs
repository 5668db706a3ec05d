using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    /// <summary>
    /// This is a wrapper class around the threadpool which allows for better control over work dispatch on the thread pool.
    /// </summary>
    /// <example>WorkCompleted Event can be used to report work being completed. Therefore, this class can be used to monitor outstanding work without using thread abort features.</example>
    public class TrackingThreadPool : ITrackingThreadPool
    {
        public event EventHandler<ThreadWorkItemEventArgs> WorkCompleted;
        /// <summary>
        /// One event per queued item, removed when it finishes; guarded by locking the list itself.
        /// </summary>
        private readonly IList<ManualResetEventSlim> _completionEvents = new List<ManualResetEventSlim>();


        public event EventHandler<ThreadWorkItemEventArgs> WorkError =
            (s, e) =>
            {

            };

        /// <summary>
        /// Adds a method for execution on a thread pool thread with a null state.
        /// </summary>
        /// <param name="callBack">A WaitCallback representing the method to be executed.</param>
        public void QueueUserWorkItem(WaitCallback callBack)
        {
            QueueUserWorkItem(new ThreadWorkItem(callBack));
        }

        /// <summary>
        /// Adds a method for execution on a thread pool thread.
        /// </summary>
        /// <param name="callBack">A WaitCallback representing the method to be executed.</param>
        /// <param name="state">An object containing data to be used by the method.</param>
        public void QueueUserWorkItem(WaitCallback callBack, object state)
        {
            QueueUserWorkItem(new ThreadWorkItem(callBack) { State = state });
        }

        /// <summary>
        /// Waits until the dispatched threadpool threads all complete.
        /// </summary>
        /// <param name="timeout">The timeout period of waiting for all threads to be completed.</param>
        /// <returns>True if all threads complete successfully within given timeout period, otherwise false.</returns>
        public bool WaitForAllThreads(TimeSpan timeout)
        {
            // TotalMilliseconds is truncated to int, so fractions of a millisecond are dropped.
            return WaitForAllThreads((int)timeout.TotalMilliseconds);
        }

        /// <summary>
        /// Waits until the dispatched threadpool threads all complete.
        /// </summary>
        /// <param name="timeoutMs">The timeout period of waiting for all threads to be completed in milli seconds.</param>
        /// <returns>True if all threads complete successfully within given timeout period, otherwise false.</returns>
        public bool WaitForAllThreads(int timeoutMs)
        {
            WaitHandle[] waitHandles;
            lock (_completionEvents)
            {
                // Snapshot under the lock so items finishing during the wait do not change the
                // array being waited on.
                waitHandles = _completionEvents.Select(e => e.WaitHandle).ToArray();
            }

            if (waitHandles.Length == 0)
            {
                return true;
            }

            // WaitHandle.WaitAll accepts at most 64 handles, so the snapshot is waited on in groups
            // sharing one deadline; an item finishing removes its event but the snapshot still
            // holds its already signalled handle.
            int start = Environment.TickCount;
            for (int i = 0; i < waitHandles.Length; i += 64)
            {
                int remaining = timeoutMs;
                if (timeoutMs > 0)
                {
                    remaining = Math.Max(0, timeoutMs - unchecked(Environment.TickCount - start));
                }

                if (!WaitHandle.WaitAll(waitHandles.Skip(i).Take(64).ToArray(), remaining))
                {
                    return false;
                }
            }

            return true;
        }

        private void WorkItemWrapper(ThreadWorkItem work, ManualResetEventSlim completionEvent)
        {
            try
            {
                work.WorkCallBack(work.State);
            }
            catch (Exception ex)
            {
                LogManager.Logger.ErrorException("An exception occurred on a TrackingThreadPool thread.", ex);
                OnError(work, ex);
                // Rethrowing on a pool thread is an unhandled exception in the process; the error
                // and completed events have already run before the finally.
                if (work.ThrowException)
                {
                    throw;
                }
            }
            finally
            {
                // Completion is raised for failed work too, so a slot tied to the item is freed
                // either way.
                OnCompleted(work);

                // Set before removal so a waiter holding the snapshot is released.
                completionEvent.Set();
                lock (_completionEvents)
                {
                    _completionEvents.Remove(completionEvent);
                }
            }
        }

        /// <summary>
        /// Adds a <see cref="ThreadWorkItem"/> object for execution on a thread pool thread.
        /// </summary>
        /// <param name="work">A WaitCallback representing the method to be executed.</param>
        public void QueueUserWorkItem(ThreadWorkItem work)
        {
            var completionEvent = new ManualResetEventSlim(false);
            lock (_completionEvents)
            {
                // Registered before queuing so WaitForAllThreads cannot miss an item that has been
                // handed to the pool.
                _completionEvents.Add(completionEvent);
            }

            ThreadPool.QueueUserWorkItem(s => WorkItemWrapper(work, completionEvent));
        }

        protected void OnCompleted(ThreadWorkItem work)
        {
            if (WorkCompleted != null)
            {
                WorkCompleted(this, new ThreadWorkItemEventArgs(work, null));
            }
        }

        protected void OnError(ThreadWorkItem work, Exception exception)
        {
            if (WorkError != null)
            {
                WorkError(this, new ThreadWorkItemEventArgs(work, exception));
            }
        }
    }
}
