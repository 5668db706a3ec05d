/*
 * Runs a loop on the calling thread that raises Signaled once per cycle until a handler or Exit
 * stops it. A handler that returns counts as healthy and clears the failure count. A handler that
 * throws raises the count, applies the exception policy, and then raises ErrorOccured. The loop
 * does not rethrow. An instance can be started only once.
 */
using System;
using System.Threading;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public class ReliableThreadCycle : ICycleContext
    {
        /// <summary>
        /// Volatile, so an Exit call from another thread is seen by the loop on its next check.
        /// </summary>
        private volatile bool _stop;

        private readonly DateTime _created;
        private DateTime? _startedTime;
        private DateTime? _lastHealthyTime;
        private long _unhealthyCycleCount;
        private CycleHealthStatus _currentHealth;

        private readonly TimeSpan _defaultThreadSleep;
        private IExceptionHandlingPolicy _exceptionPolicy;
        private bool _initialized;

        public event EventHandler<ReliableThreadCycleEventArgs> Signaled;
        public event EventHandler<ExceptionEventArgs> ErrorOccured;

        public ReliableThreadCycle(TimeSpan defaultThreadSleep) : this(defaultThreadSleep, new DefaultExceptionPolicy()) { }

        private readonly object _syncLastHealthyTime = new object();
        private readonly object _syncContextUnhealthyCycleCount = new object();

        public ReliableThreadCycle(TimeSpan defaultThreadSleep, IExceptionHandlingPolicy policy)
        {
            this._created = DateTime.Now;
            this._defaultThreadSleep = defaultThreadSleep;
            // Starts in the stopped state, so Running is false until StartCycle.
            this._stop = true;
            this.SetExceptionPolicy(policy);
        }

        public void SetExceptionPolicy(IExceptionHandlingPolicy policy)
        {
            if (policy == null)
            {
                throw new ArgumentNullException("policy");
            }
            this._exceptionPolicy = policy;
        }

        public long UnheathlyCycleCount { get { lock (_syncContextUnhealthyCycleCount) { return _unhealthyCycleCount; } }}
        public DateTime CreatedTime { get { return _created; }}
        public DateTime? StartedTime { get { return this._startedTime; }}

        public DateTime? LastHealthyTime
        {
            get
            {
                lock (_syncLastHealthyTime)
                {
                    return this._lastHealthyTime;
                }
            }
        }

        public CycleHealthStatus Health
        {
            get
            {
                lock (_syncLastHealthyTime)
                {
                    return this._currentHealth;
                }
            }
        }

        public bool Initialized { get { return _initialized; } }
        public bool Running { get { return !this._stop; } }

        public virtual void StartCycle()
        {
            // The instance is single-use: a second call throws even after the loop has exited.
            if (this._initialized)
            {
                throw new Exception("Thread cycle has already been initialized.");
            }

            this._initialized = true;
            this._startedTime = DateTime.Now;
            this._stop = false;
            
            // One args object is reused for all cycles and reset at the end of each.
            var signalArgs = new ReliableThreadCycleEventArgs();

            while (!this._stop)
            {
                // With no subscriber there is nothing to run, so the loop ends after this pass.
                if (Signaled != null)
                {
                    OnSignal(signalArgs);

                    if (signalArgs.ExitCycle)
                    {
                        Exit();
                    }
                    else if (signalArgs.WaitForDefault)
                    {
                        // After a failed handler this sleep follows the policy's sleep, unless the
                        // handler cleared WaitForDefault before throwing.
                        Thread.Sleep(this._defaultThreadSleep);
                    }
                }
                else
                {
                    Exit();
                }

                OnCycleEnding(signalArgs);

                signalArgs.Reset();
            }
        }

        protected virtual void OnCycleEnding(ReliableThreadCycleEventArgs e) { }

        protected virtual void OnSignal(ReliableThreadCycleEventArgs e)
        {
            if (Signaled != null)
            {
                try
                {
                    Signaled(this, e);
                    // The count, time and health are reset together under one lock, so readers of
                    // LastHealthyTime and Health see a consistent pair.
                    lock (_syncLastHealthyTime)
                    {
                        _unhealthyCycleCount = 0;
                        _lastHealthyTime = DateTime.Now;
                        _currentHealth = CycleHealthStatus.Healthy;
                    }
                }
                catch (Exception ex)
                {
                    _currentHealth = CycleHealthStatus.Unhealthy;
                    // Incremented before the policy runs, so the policy sees the count that
                    // includes this failure and can call Exit.
                    _unhealthyCycleCount++;
                    ApplyExceptionPolicy(ex);
                    OnExceptionHandled(ex);
                }
            }
        }

        /// <summary>
        /// Raised after the policy, so subscribers are notified only once any policy sleep has
        /// finished.
        /// </summary>
        protected virtual void OnExceptionHandled(Exception ex)
        {
            if (ErrorOccured != null)
            {
                ErrorOccured(this, new ExceptionEventArgs(ex));
            }
        }

        public void ApplyExceptionPolicy(Exception ex)
        {
            _exceptionPolicy.Apply(this, ex);
        }

        public void Exit()
        {
            this._stop = true;
        }
    }
}
