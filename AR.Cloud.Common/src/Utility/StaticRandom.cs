/*
 * Gives each thread its own Random, seeded from a shared counter that starts at the tick count and
 * is incremented atomically. Two threads created in the same tick therefore still get different
 * seeds.
 */
using System;
using System.Runtime.Remoting.Contexts;
using System.Threading;

namespace AR.Cloud.Common.Utility
{
    public static class StaticRandom
    {
        static readonly ThreadLocal<Random> ThreadLocal = new ThreadLocal<Random>(() => 
            new Random(System.Threading.Interlocked.Increment(ref _seed)));

        static int _seed;

        static StaticRandom()
        {
            _seed = Environment.TickCount;
        }

        public static Random Instance => ThreadLocal.Value;
    }
}
