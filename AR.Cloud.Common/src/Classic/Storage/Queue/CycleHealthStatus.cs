/*
 * Gives the health of a processing cycle as Unknown, the default zero value, Healthy or Unhealthy.
 */
namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public enum CycleHealthStatus
    {
        Unknown,
        Healthy,
        Unhealthy
    }
}
