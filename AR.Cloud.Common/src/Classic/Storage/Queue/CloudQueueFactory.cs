/*
 * Builds a reference to a named storage queue from a connection string and creates the queue if
 * needed, within a time limit. Empty arguments throw, but any later failure, including an
 * unparsable connection string or a creation that does not finish in time, is logged and turned
 * into a null return, so callers must check for null.
 */
using System;

using AR.Cloud.Common.Utility;

using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Queue;

using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;


namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public class CloudQueueFactory : ICloudQueueFactory
    {
        private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();
        public CloudQueue Create(string storageAccountConnectionString, string queueName, int queueCreateTimeoutMilliseconds = 10000)
        {
            if (string.IsNullOrEmpty(storageAccountConnectionString))
            {
                throw new ArgumentException("must not be null or empty", "storageAccountConnectionString");
            }

            if (string.IsNullOrEmpty(queueName))
            {
                throw new ArgumentException("must not be null or empty", "queueName");
            }

            try
            {
                var cloudStorageAccount = CloudStorageAccount.Parse(storageAccountConnectionString);
                var cloudQueueClient = cloudStorageAccount.CreateCloudQueueClient();
                var queue = cloudQueueClient.GetQueueReference(queueName);

                // CreateIfNotExists runs inside TimeoutAction; with the default of 10000, a
                // creation still running after ten seconds leaves IsComplete false.
                var createQueueTimeoutAction = new TimeoutAction(() => queue.CreateIfNotExists(), queueCreateTimeoutMilliseconds);
                createQueueTimeoutAction.Run();
                var completed = createQueueTimeoutAction.IsComplete;
                if (!completed)
                {
                    _logger.Error(string.Format("Unable to create queue {0} client in '{1}' milliseconds", queueName, queueCreateTimeoutMilliseconds));
                }

                // A queue whose creation did not complete is not handed out.
                return completed ? queue : null;
            }
            catch (Exception ex)
            {
                _logger.ErrorException(string.Format("Unable to create queue client '{0}' error message '{1}'", queueName, ex.Message), ex);
                return null;
            }
        }
    }
}
