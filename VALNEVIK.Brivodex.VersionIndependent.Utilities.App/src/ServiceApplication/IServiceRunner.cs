namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The dictionary keys and values are both types, and the int result is meant as the process
    /// exit code.
    /// </summary>
    public interface IServiceRunner
    {
        /// <summary>
        ///     Runs the service.
        /// </summary>
        /// <param name="serviceTypes"></param>
        /// <returns>
        ///     An error number indicating the success or otherwise of running the service.
        /// </returns>
        int RunService(IDictionary<Type, Type> serviceTypes);
    }
}
