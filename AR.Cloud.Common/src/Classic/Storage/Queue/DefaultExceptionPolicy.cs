/*
 * Decides how a ReliableThreadCycle reacts to a failed signal: it sleeps for a wait chosen by the
 * unhealthy-cycle count, and it can stop the cycle after enough failures.
 */
using System;
using System.Threading;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public class DefaultExceptionPolicy : IExceptionHandlingPolicy
    {
        private const int DefaultWait = 300;

        private TimeSpan[] _exceptionSleep;

        public DefaultExceptionPolicy()
        {
            // The default is a single 300 ms wait, used for every failure count.
            this._exceptionSleep = new[] { TimeSpan.FromMilliseconds(DefaultWait) };
        }

        /// <summary>
        /// A value of zero or less turns off the exit, so the cycle retries without limit.
        /// </summary>
        public int ExitAfterExceptionCount { get; set; }

        public TimeSpan[] ExceptionSleep
        {
            get { return _exceptionSleep; }
            set
            {
                if (value == null)
                {
                    // A null value becomes a single zero wait, so Apply still has an entry to
                    // index.
                    this._exceptionSleep = new[] { TimeSpan.Zero };
                    return;
                }
                _exceptionSleep = value;
            }
        }

        public void Apply(ICycleContext context, Exception ex)
        {
            // Counts past the end of the array reuse the last entry. With waits [1s, 5s, 30s],
            // count 1 picks 5s and count 7 picks 30s.
            var index = context.UnheathlyCycleCount < _exceptionSleep.Length
                ? (int) context.UnheathlyCycleCount
                : _exceptionSleep.Length - 1;

            System.Threading.Thread.Sleep(this._exceptionSleep[index]); 

            // With ExitAfterExceptionCount 3, the third failure in a row stops the cycle after its
            // sleep.
            if(ExitAfterExceptionCount > 0 && context.UnheathlyCycleCount >= ExitAfterExceptionCount)
                context.Exit();
        }
    }
}
