/*
 * Carries the exception thrown by a signal handler to ErrorOccured subscribers.
 */
using System;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception ex)
        {
            this.Exception = ex;
        }

        public Exception Exception { get; private set; }
    }
}
