using System;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    /// <summary>
    /// Per-cycle instructions between signal handlers and ReliableThreadCycle. The constructor is
    /// internal, so only the cycle creates it.
    /// </summary>
    public class ReliableThreadCycleEventArgs : EventArgs
    {
        internal ReliableThreadCycleEventArgs()
        {
            Reset();
        }

        /// <summary>
        /// The defaults mean: keep looping, sleep the default interval, and report success. They
        /// are restored before every cycle.
        /// </summary>
        public void Reset()
        {
            ExitCycle = false;
            WaitForDefault = true;
            Successful = true;
        }

        public bool Successful { get; set; }
        public bool WaitForDefault { get; set; }
        public bool ExitCycle { get; set; }
    }
}
