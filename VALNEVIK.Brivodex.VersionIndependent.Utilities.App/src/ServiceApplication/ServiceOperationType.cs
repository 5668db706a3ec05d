namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    /// <summary>
    /// Operations applied to a Windows service. The numeric order is Start 0, QueryStatus 1, Stop
    /// 2.
    /// </summary>
    internal enum ServiceOperationType
    {
        /// <summary>
        /// Denotes the Start service operation.
        /// </summary>
        Start,

        /// <summary>
        /// Denotes the QueryStatus service operation.
        /// </summary>
        QueryStatus,

        /// <summary>
        /// Denotes the Stop service operation.
        /// </summary>
        Stop,
    }
}
