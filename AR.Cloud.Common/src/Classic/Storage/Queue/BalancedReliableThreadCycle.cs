/*
 * Limits how many cycles of a ReliableThreadCycle may be in flight by holding a semaphore with one
 * slot per worker. Each signal takes a slot before running the base cycle. Slots come back when a
 * cycle ends unsuccessfully, when work dispatched with release-on-complete finishes on the
 * tracking pool, or straight after a signal, depending on the two auto-free flags. FreeOne caps
 * the count at MaxThreadCount, so surplus releases are ignored.
 */
using System;
using System.Threading;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public class BalancedReliableThreadCycle : ReliableThreadCycle
    {
        private readonly SemaphoreSlim _waitPoint;
        private readonly ITrackingThreadPool _threadPool;
        private volatile bool _releaseOnEachSuccessfulCycle;
        private volatile bool _releaseOnEachUnsuccessfulCycle;
        private bool _hasAnyWorkDispatched;

        public BalancedReliableThreadCycle(int workerThreadCount,
            ITrackingThreadPool threadPool,
            TimeSpan defaultThreadSleep,
            bool autoFreeOnSuccessful,
            bool autoFreeOnException)
            : this(
                workerThreadCount, threadPool, defaultThreadSleep, autoFreeOnSuccessful, autoFreeOnException,
                new DefaultExceptionPolicy())
        {
        }

        public BalancedReliableThreadCycle(int workerThreadCount,
            ITrackingThreadPool threadPool,
            TimeSpan defaultThreadSleep,
            bool autoFreeOnSuccessful,
            bool autoFreeOnException,
            IExceptionHandlingPolicy policy)
            : base(defaultThreadSleep, policy)
        {
            // Starts full, so workerThreadCount signals can proceed before any slot must be freed.
            _waitPoint = new SemaphoreSlim(workerThreadCount, workerThreadCount);
            _threadPool = threadPool;
            MaxThreadCount = workerThreadCount;
            // These handlers fire for every item completed on the injected pool, not just those
            // queued through DispatchWork, so a shared pool reports all its work here.
            _threadPool.WorkCompleted += ThreadPool_WorkCompleted;
            _threadPool.WorkError += ThreadPool_WorkError;

            _releaseOnEachSuccessfulCycle = autoFreeOnSuccessful;
            _releaseOnEachUnsuccessfulCycle = autoFreeOnException;
        }

        private void ThreadPool_WorkError(object sender, ThreadWorkItemEventArgs e)
        {
            ApplyExceptionPolicy(e.Exception);
        }

        private void ThreadPool_WorkCompleted(object sender, ThreadWorkItemEventArgs e)
        {
            // Tag is the bool set by DispatchWork; items queued by other means have a null Tag and
            // free nothing. With TrackingThreadPool this event also fires after a failed item.
            if (e.Work.Tag != null && (bool)e.Work.Tag)
            {
                FreeOne();
            }
        }

        public int MaxThreadCount { get; private set; }


        public int AvailableFreeThread
        {
            get { return _waitPoint.CurrentCount; }
        }

        public int RunningJobCount
        {
            // For example, with MaxThreadCount 4 and CurrentCount 1, three slots are taken.
            get { return MaxThreadCount - _waitPoint.CurrentCount; }
        }

        public void FreeOne()
        {
            // A release beyond the semaphore's maximum would throw, so a surplus free is dropped:
            // with MaxThreadCount 4 and all four slots free, the call just returns.
            if (_waitPoint.CurrentCount >= MaxThreadCount)
            {
                return;
            }

            _waitPoint.Release();
        }

        /// <summary>
        /// Blocks the calling thread until a worker thread is free.
        /// </summary>
        public void WaitOne()
        {
            _waitPoint.Wait();
        }

        /// <summary>
        /// Rethrows the handled exception.
        /// </summary>
        /// <param name="ex">The exception to handle</param>
        protected override void OnExceptionHandled(Exception ex)
        {
            base.OnExceptionHandled(ex);
            throw ex;
        }

        /// <summary>
        /// A failed cycle returns its slot here.
        /// </summary>
        protected override void OnCycleEnding(ReliableThreadCycleEventArgs e)
        {
            if (e.Successful == false)
            {
                FreeOne();
            }
        }

        protected override void OnSignal(ReliableThreadCycleEventArgs e)
        {
            try
            {
                // Blocks until a slot is free, so no more than MaxThreadCount signals hold a slot
                // at once.
                WaitOne();
                base.OnSignal(e);

                // _hasAnyWorkDispatched is never reset, so once DispatchWork has run, successful
                // signals stop freeing here and the slot must come back through a completed work
                // item whose Tag is true.
                if (_hasAnyWorkDispatched == false && _releaseOnEachSuccessfulCycle)
                {
                    FreeOne();
                }
            }
            catch
            {
                // Any exception from waiting or from the base signal is swallowed; the slot is
                // returned only if the unsuccessful auto-free flag was set.
                if (_releaseOnEachUnsuccessfulCycle)
                {
                    FreeOne();
                }
            }
        }

        public void DispatchWork(ThreadWorkItem wi, bool releaseOnWorkComplete)
        {
            // Set before queuing so that later signals see it in OnSignal.
            _hasAnyWorkDispatched = true;
            wi.Tag = releaseOnWorkComplete;
            _threadPool.QueueUserWorkItem(wi);
        }



    }
}
