/*
 * Lets an exception policy look at a cycle's unhealthy count and decide whether to make the cycle
 * exit.
 */
namespace AR.Cloud.Common.Classic.Storage.Queue
{
    using System;

    public interface ICycleContext
    {
        long UnheathlyCycleCount { get; }
        void Exit();
    }

    public interface IExceptionHandlingPolicy
    {
        void Apply(ICycleContext context, Exception ex);
    }
}
