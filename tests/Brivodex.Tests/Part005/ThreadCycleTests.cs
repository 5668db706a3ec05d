/*
 * Tests ReliableThreadCycle, which runs its Signaled handlers in a loop under an exception policy
 * and reports health, and TrackingThreadPool, which lets a caller wait for queued work. The cycle
 * tests call StartCycle on the test thread and check the results right after it, so StartCycle
 * must return only once the cycle has ended.
 */
namespace Brivodex.Tests.Part005
{
    using System;
    using System.Diagnostics;
    using System.Threading;

    using AR.Cloud.Common.Classic.Storage.Queue;

    using Xunit;

    [Collection("Part005")]
    public class ThreadCycleTests
    {
        [Fact]
        public void CycleBacksOffFromTheSecondSleepAndExitsAfterTheAllowedFailures()
        {
            // Worked case: three failures with sleeps of 30 s and 0 s must finish within 10 s, so
            // the 30 s entry is never slept on; the third failure reaches ExitAfterExceptionCount
            // and stops the cycle.
            var policy = new DefaultExceptionPolicy { ExitAfterExceptionCount = 3, ExceptionSleep = new[] { TimeSpan.FromSeconds(30), TimeSpan.Zero } };
            var cycle = new ReliableThreadCycle(TimeSpan.Zero, policy);
            var errors = 0;
            // Every pass throws, so ErrorOccured fires once per failure.
            cycle.Signaled += (s, e) => throw new InvalidOperationException();
            cycle.ErrorOccured += (s, e) => errors++;

            var watch = Stopwatch.StartNew();
            cycle.StartCycle();

            Assert.InRange(watch.Elapsed, TimeSpan.Zero, TimeSpan.FromSeconds(10));
            Assert.Equal(3, errors);
            Assert.Equal(3, cycle.UnheathlyCycleCount);
            Assert.Equal(CycleHealthStatus.Unhealthy, cycle.Health);
            Assert.Null(cycle.LastHealthyTime);
            // A cycle that ended this way can't be started again; Assert.Throws requires exactly
            // Exception, not a subclass.
            Assert.Throws<Exception>(() => cycle.StartCycle());
        }

        [Fact]
        public void HealthyPassResetsTheFailureCount()
        {
            // With ExceptionSleep null, the failing first pass must still be followed by a second
            // one.
            var cycle = new ReliableThreadCycle(TimeSpan.Zero, new DefaultExceptionPolicy { ExceptionSleep = null });
            var pass = 0;
            cycle.Signaled += (s, e) =>
            {
                if (++pass == 1)
                {
                    throw new InvalidOperationException();
                }

                // Setting ExitCycle on the second pass ends the loop so StartCycle returns.
                e.ExitCycle = true;
            };

            cycle.StartCycle();

            Assert.Equal(2, pass);
            // The healthy pass after one failure brings the count back to zero and records
            // LastHealthyTime.
            Assert.Equal(0, cycle.UnheathlyCycleCount);
            Assert.Equal(CycleHealthStatus.Healthy, cycle.Health);
            Assert.NotNull(cycle.LastHealthyTime);
        }

        [Fact]
        public void PoolWaitsForOutstandingWork()
        {
            var pool = new TrackingThreadPool();
            var gate = new ManualResetEventSlim();
            var completed = 0;
            pool.WorkCompleted += (s, e) => Interlocked.Increment(ref completed);
            for (var i = 0; i < 3; i++)
            {
                pool.QueueUserWorkItem(state => gate.Wait(), i);
            }

            // While the gate is closed no item can finish, so a 100 ms wait returns false.
            Assert.False(pool.WaitForAllThreads(100));
            gate.Set();
            Assert.True(pool.WaitForAllThreads(TimeSpan.FromSeconds(10)));
            // WorkCompleted fires once per item; Interlocked is used because items finish on pool
            // threads.
            Assert.Equal(3, completed);
        }

        [Fact]
        public void PoolWaitsForMoreThanSixtyFourItems()
        {
            var pool = new TrackingThreadPool();
            var gate = new ManualResetEventSlim();
            // 70 items is more than the 64 handles WaitHandle.WaitAll accepts in one call, so
            // waiting must still work past that bound.
            for (var i = 0; i < 70; i++)
            {
                pool.QueueUserWorkItem(state => gate.Wait(), i);
            }

            Assert.False(pool.WaitForAllThreads(100));
            gate.Set();
            Assert.True(pool.WaitForAllThreads(TimeSpan.FromSeconds(30)));
        }
    }
}
