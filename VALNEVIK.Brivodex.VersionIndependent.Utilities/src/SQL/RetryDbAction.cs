namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.SQL
{
    using System;
    using System.Threading;

    /// <summary>
    /// Runs a database action up to the retry count of attempts, waiting the retry interval (milliseconds) between
    /// them, while it fails with an exception that the given test calls transient (without a test: any exception).
    /// The last failure is thrown.
    /// </summary>
    public class RetryDbAction
    {
        private readonly int _retryCount;
        private readonly int _retryIntervalMilliseconds;

        public RetryDbAction(int retryCount, int retryIntervalMilliseconds)
        {
            _retryCount = retryCount;
            _retryIntervalMilliseconds = retryIntervalMilliseconds;
        }

        public void Execute(Action action, Func<Exception, bool> isTransient)
        {
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    action();
                    return;
                }
                catch (Exception ex) when (attempt < _retryCount && (isTransient == null || isTransient(ex)))
                {
                    Thread.Sleep(_retryIntervalMilliseconds);
                }
            }
        }
    }
}
