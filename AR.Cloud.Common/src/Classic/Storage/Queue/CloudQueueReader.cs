/*
 * Runs a blocking receive loop on the caller's thread that dequeues requests through an
 * ICloudQueueProvider and hands each one, with its queue message, to doWork on a tracking thread
 * pool. An empty queue or a failed dequeue makes the loop sleep; consecutive failures are counted
 * and end the loop at the retry limit. Stop sets a flag the loop checks on each pass, then waits
 * for queued work. The reader never deletes messages itself, so doWork is expected to call
 * DeleteMessage, or the message returns after its visibility timeout.
 */
using System;
using System.Threading;

using AR.Cloud.Common.Utility;

using Microsoft.WindowsAzure.Storage.Queue;

using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public class CloudQueueReader<TRequestType> : ICloudQueueReader<TRequestType>
    {
        private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();

        private readonly ICloudQueueProvider<TRequestType> _queueProvider;
        private bool _stopRunning;
        private readonly TimeSpan _threadSleepTime;
        private readonly TimeSpan _threadStopTimeout;
        private readonly TimeSpan _messageVisibilityTimeout;
        private readonly int _dequeueretryLimit;
        private readonly ITrackingThreadPool _threadPool;

        /// <summary>
        /// Default number of dequeue failures in a row after which Receive gives up.
        /// </summary>
        internal const int DequeueRetryLimit = 100;

        protected string QueueName
        {
            get { return _queueProvider.QueueName; }
        }

        protected TimeSpan ThreadSleepTime
        {
            get { return _threadSleepTime; }
        }

        protected int DequeueretryLimit
        {
            get { return _dequeueretryLimit; }
        }

        protected ICloudQueueProvider<TRequestType> QueueProvider
        {
            get { return _queueProvider; }
        }

        protected ITrackingThreadPool ThreadPool
        {
            get { return _threadPool; }
        }

        protected bool StopRunning
        {
            get { return _stopRunning; }
        }

        /// <summary>
        /// Uses a new TrackingThreadPool created for this reader.
        /// </summary>
        public CloudQueueReader(ICloudQueueProvider<TRequestType> queueProvider, TimeSpan threadSleepTime, TimeSpan threadStopTimeout, TimeSpan messageVisibilityTimeout, int dequeueretryLimit = DequeueRetryLimit)
            : this(queueProvider, new TrackingThreadPool(), threadSleepTime, threadStopTimeout, messageVisibilityTimeout, dequeueretryLimit)
        {
        }

        public CloudQueueReader(ICloudQueueProvider<TRequestType> queueProvider, ITrackingThreadPool trackingThreadPool, TimeSpan threadSleepTime, TimeSpan threadStopTimeout, TimeSpan messageVisibilityTimeout, int dequeueretryLimit = DequeueRetryLimit)
        {
            _queueProvider = queueProvider;
            _threadSleepTime = threadSleepTime;
            _threadStopTimeout = threadStopTimeout;
            _messageVisibilityTimeout = messageVisibilityTimeout;
            _dequeueretryLimit = dequeueretryLimit;
            _threadPool = trackingThreadPool;
            _stopRunning = false;
        }

        protected Tuple<TRequestType, CloudQueueMessage> DequeueRequest()
        {
            return _queueProvider.DequeueRequest(_messageVisibilityTimeout);
        }

        public virtual void Receive(Action<Tuple<TRequestType, CloudQueueMessage>> doWork)
        {
            _logger.Information("{0} starting to listen for request type '{1}' on queue '{2}'", GetType(), typeof(TRequestType), QueueName);

            // Cleared on entry, so a Stop call made before Receive starts does not prevent the
            // loop.
            _stopRunning = false;
            int retryAttempt = 0;
            while (!_stopRunning)
            {
                Tuple<TRequestType, CloudQueueMessage> request = null;
                try
                {
                    request = DequeueRequest();
                    // Any successful call, even one that finds no message, resets the count, so
                    // only unbroken runs of failures end the loop: with a limit of 100, the 100th
                    // failure in a row breaks out and 99 do not.
                    retryAttempt = 0;
                }
                catch (Exception ex)
                {
                    retryAttempt++;

                    if (retryAttempt >= _dequeueretryLimit)
                    {
                        _logger.ErrorException($"Dequeue request exceeded retry limit of '{_dequeueretryLimit}'", ex);
                        break;
                    }

                    _logger.ErrorException($"Error dequeueing request type '{typeof(TRequestType)}'", ex);
                }

                if (request != null)
                {
                    _logger.Debug($"Dequeued request of type '{typeof(TRequestType)}' from queue '{QueueName}'");

                    // Each request is queued without waiting, so the loop goes on dequeuing while
                    // earlier work runs; the number of items in flight is not bounded here.
                    _threadPool.QueueUserWorkItem(a => doWork((Tuple<TRequestType, CloudQueueMessage>)a), request);

                    // Written as soon as the item is queued, so doWork may not have started yet.
                    _logger.Debug($"Finished processing request of type '{typeof(TRequestType)}' from queue '{QueueName}'");
                }
                else
                {
                    // Reached both for an empty queue and after a failed dequeue, which spaces out
                    // retries.
                    Thread.Sleep(_threadSleepTime);
                }
            }
            _logger.Information($"'{typeof(TRequestType)}' exiting (_stopRunning = {_stopRunning})");
        }

        public virtual void Stop()
        {
            _stopRunning = true;
            // The loop may still be in its current pass or sleep when this returns; only work
            // already queued on the pool is waited for.
            if (!_threadPool.WaitForAllThreads(_threadStopTimeout))
            {
                _logger.Warning("Failed to stop '{0}' for request type '{1}' in {2} ms.", GetType(), typeof(TRequestType), _threadStopTimeout.TotalMilliseconds);
            }
        }

        public void DeleteMessage(CloudQueueMessage cloudQueueMessage)
        {
            try
            {
                _queueProvider.DeleteMessage(cloudQueueMessage);
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed; a message that was not deleted becomes
                // visible again after its visibility timeout.
                _logger.WarningException(string.Format("Deleting request message failed for request type '{0}'. (Message Id = {1})",
                    typeof(TRequestType), cloudQueueMessage.Id), ex);
            }
        }
    }
}
