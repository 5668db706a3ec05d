/*
 * Starts the action on a thread-pool thread as soon as it is constructed. Run then waits up to the
 * timeout in milliseconds and records whether the action finished, without stopping it if it did
 * not.
 */
using System;

namespace AR.Cloud.Common.Utility
{
    public class TimeoutAction
    {
        readonly IAsyncResult _actionResult;
        readonly int _timeout;

        public TimeoutAction(Action action, int timeout)
        {
            _timeout = timeout;
            _actionResult = action.BeginInvoke(null, null);
        }

        public bool IsComplete { get; private set; }

        public void Run()
        {
            IsComplete = _actionResult.AsyncWaitHandle.WaitOne(_timeout);
        }
    }
}
