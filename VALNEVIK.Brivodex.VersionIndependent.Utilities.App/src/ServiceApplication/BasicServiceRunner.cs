/*
 * Hosts services under the Windows service control manager. Each key type of the supplied map is
 * created through its parameterless constructor and cast to ServiceBase, and the resulting array
 * is passed to ServiceBase.Run. The dictionary values are not read here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    /// <summary>
    /// This is Basic Service Runner that runs the supplied services
    /// </summary>
    public class BasicServiceRunner : IServiceRunner
    {
        private readonly ILogger _logger;

        public BasicServiceRunner(ILogger logger)
        {
            _logger = logger ?? LogManager.GetCurrentClassLogger();
        }

        public int RunService(IDictionary<Type, Type> serviceTypes)
        {
            _logger.Debug("ServiceRunner.RunService");

            var runnableServices = new List<ServiceBase>(serviceTypes.Count());
            runnableServices.AddRange(serviceTypes.Keys.Select(type => Activator.CreateInstance(type) as ServiceBase));
            // ServiceBase.Run blocks until the services stop, so 0 is returned only afterwards.
            ServiceBase.Run(runnableServices.ToArray());
            return 0;
        }
    }
}
