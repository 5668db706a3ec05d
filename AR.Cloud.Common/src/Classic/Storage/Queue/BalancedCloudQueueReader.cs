/*
 * Reads typed requests from a cloud queue and runs each one as a job on a tracking thread pool,
 * paced by a balanced reliable thread cycle. The constructor builds the cycle on the base reader's
 * ThreadPool, so the cycle and the reader share one pool. Receive hooks the handler to the cycle's
 * Signaled event and starts the cycle once. On each signal one request is dequeued and dispatched,
 * and an empty queue marks that signal unsuccessful. Stop exits the cycle before the base reader
 * stops.
 */
namespace AR.Cloud.Common.Classic.Storage.Queue
{
    using System;

    using AR.Cloud.Common.Classic.Storage.Queue;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

    using Microsoft.WindowsAzure.Storage.Queue;

    public class BalancedCloudQueueReader<TRequestType> : CloudQueueReader<TRequestType>
    {
        #region Constants & Statics

        /// <summary>
        /// The logger is static, so all instances share it, across every TRequestType.
        /// </summary>
        private static readonly ILogger _logger = LogManager.GetCurrentClassLogger(null);

        #endregion

        #region Fields

        /// <summary>
        /// The cycle decides when a read is attempted and runs the dispatched jobs, and the
        /// properties at the end of the class report its thread counts.
        /// </summary>
        private readonly BalancedReliableThreadCycle _cycle;

        #endregion

        #region Properties

        public ReliableThreadCycle ReliableCycle => _cycle;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The dequeue retry limit is passed both to the base reader and, below, to the exception
        /// policy as its exit count.
        /// </summary>
        public BalancedCloudQueueReader(int workerThreadCount, ICloudQueueProvider<TRequestType> queueProvider, TimeSpan threadSleepTime, TimeSpan threadStopTimeout, TimeSpan messageVisibilityTimeout, int dequeueretryLimit=DequeueRetryLimit)
            : base(queueProvider, new TrackingThreadPool(), threadSleepTime, threadStopTimeout, messageVisibilityTimeout, dequeueretryLimit)
        {
            // ExitAfterExceptionCount takes the same retry limit. ExceptionSleep lists five rising
            // pauses, from 10 ms up to 100000 ms. How a pause is picked for each failure is set
            // inside DefaultExceptionPolicy.
            var exceptionHandler = new DefaultExceptionPolicy
            {
                ExitAfterExceptionCount = dequeueretryLimit,
                ExceptionSleep = new[]
                {
                    TimeSpan.FromMilliseconds(10),
                    TimeSpan.FromMilliseconds(10),
                    TimeSpan.FromMilliseconds(500),
                    TimeSpan.FromMilliseconds(2000),
                    TimeSpan.FromMilliseconds(100000),
                }
            };

            // ThreadPool here is the TrackingThreadPool built in the base call, so jobs the cycle
            // dispatches run on the same pool whose WorkCompleted is watched below.
            _cycle = new BalancedReliableThreadCycle(workerThreadCount, ThreadPool, threadSleepTime, true, true, exceptionHandler);

            // Each job that ends on the pool is logged with its WorkId, matching the "Starting
            // job" line written at dispatch.
            ThreadPool.WorkCompleted += (x, y) => _logger.Information($"Job [{y.Work.WorkId}] has ended for request [{typeof(TRequestType).FullName}] ...");
        }

        #endregion

        public override void Receive(Action<Tuple<TRequestType, CloudQueueMessage>> doWork)
        {
            // Each call adds another handler, so calling Receive twice makes every signal dequeue
            // and dispatch twice.
            _cycle.Signaled += (sender, e) => ReadMessageAndProcess(doWork, e);

            // Guards StartCycle so a repeat call to Receive adds its handler without starting the
            // cycle a second time.
            if (!_cycle.Initialized)
            {
                _cycle.StartCycle();
            }
        }

        private void ReadMessageAndProcess(Action<Tuple<TRequestType, CloudQueueMessage>> doWork, ReliableThreadCycleEventArgs e)
        {
            try
            {
                // DequeueRequest comes from the base reader and returns null when there is no
                // message to take.
                var request = DequeueRequest();
                if (request != null)
                {
                    _logger.Debug($"Dequeued request of type '{typeof(TRequestType)}' from queue '{QueueName}'");
                    // The pool hands the job its state as an object, so the lambda casts it back
                    // to the request and message tuple before calling doWork.
                    var job = new ThreadWorkItem(a => doWork((Tuple<TRequestType, CloudQueueMessage>)a), request);

                    _cycle.DispatchWork(job, true);
                    _logger.Information($"Starting job [{job.WorkId}] for request type [{typeof(TRequestType).FullName}] ...");

                }
                else
                {
                    // Marks this signal as unsuccessful when the queue gave nothing, which lets
                    // the cycle tell idle signals from signals that did work.
                    e.Successful = false;
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException($"Error dequeueing request from queue [{QueueName}]", ex);

                // Rethrows after logging, so the error reaches the code that raised the Signaled
                // event instead of being swallowed here.
                throw;
            }
        }

        /// <summary>
        /// Exits the cycle first, so it stops signalling, and then runs the base stop.
        /// </summary>
        public override void Stop()
        {
            _cycle.Exit();
            base.Stop();
        }

        /// <summary>
        /// These values come straight from the cycle and change as jobs start and end.
        /// </summary>
        public int AvailableFreeThread => _cycle.AvailableFreeThread;
        public int MaxThreadCount => _cycle.MaxThreadCount;
        public int RunningJobCount => _cycle.RunningJobCount;

    }
}
