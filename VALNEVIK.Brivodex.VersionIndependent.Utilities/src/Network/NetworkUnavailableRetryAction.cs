namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.Network
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

    /// <summary>
    /// Retries an action up to the retry count, after the retry delay, while it fails with a network failure: a
    /// socket error or a web request that got no response, itself or as the cause of the exception. Every other
    /// exception, such as a storage error that the server answered, passes straight to the caller.
    /// </summary>
    public class NetworkUnavailableRetryAction : INetworkUnavailableRetryAction
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly TimeSpan _retryDelay;
        private readonly int _retryCount;

        public NetworkUnavailableRetryAction(TimeSpan retryDelay, int retryCount)
        {
            _retryDelay = retryDelay;
            _retryCount = retryCount;
        }

        public void Execute(Action action)
        {
            for (var retry = 1; ; retry++)
            {
                try
                {
                    action();
                    return;
                }
                catch (Exception ex) when (retry <= _retryCount && IsNetworkUnavailable(ex))
                {
                    Logger.WarningException(string.Format("Network unavailable, retry {0} of {1}", retry, _retryCount), ex);
                    Thread.Sleep(_retryDelay);
                }
            }
        }

        private static bool IsNetworkUnavailable(Exception ex)
        {
            for (var e = ex; e != null; e = e.InnerException)
            {
                var webException = e as WebException;
                if (e is SocketException || (webException != null && webException.Response == null))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
