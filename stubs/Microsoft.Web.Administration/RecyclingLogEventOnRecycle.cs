// Stand-in for Microsoft.Web.Administration.RecyclingLogEventOnRecycle: which recycles IIS writes to the event log.
namespace Microsoft.Web.Administration
{
    using System;

    [Flags]
    public enum RecyclingLogEventOnRecycle
    {
        Time = 1,
        Schedule = 2,
        Memory = 4,
        PrivateMemory = 8
    }
}
