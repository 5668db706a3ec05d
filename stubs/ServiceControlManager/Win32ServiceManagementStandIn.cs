// Stand-in for the Windows service control manager, which Mono does not have: keeps the installed services,
// their state and recovery command in a text file, one service a line, its fields separated by tabs.
namespace ServiceControlManager
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.ServiceProcess;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication;
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

    /// <summary>
    /// Starts, stops and configures the services of its store by name; like the real service a blank name
    /// throws and a service that is not installed is skipped.
    /// </summary>
    public class Win32ServiceManagementStandIn : IWin32ServiceManagementService
    {
        private readonly string _storePath;

        public Win32ServiceManagementStandIn(string storePath)
        {
            _storePath = storePath;
        }

        /// <summary>
        /// The installed services, each as name, status, start type, account, description and recovery command.
        /// </summary>
        public IList<string[]> Services => File.Exists(_storePath)
            ? File.ReadAllLines(_storePath).Where(l => l.Length > 0).Select(l => l.Split('\t')).ToList()
            : new List<string[]>();

        public void StartWin32Service(string name, double timeoutTolerance = 300)
        {
            Update(name, s => s[1] = ServiceControllerStatus.Running.ToString());
        }

        public void StopWin32Service(string name, double timeoutTolerance = 300)
        {
            Update(name, s => s[1] = ServiceControllerStatus.Stopped.ToString());
        }

        public void SetRecoveryRules(string name, string rules)
        {
            Update(name, s =>
            {
                ExceptionManager.ThrowOnNullOrWhitespace(rules, "Service Command was not specified");
                s[5] = "cmd.exe " + string.Format(rules, name);
            });
        }

        public bool IsServiceInstalled(string name)
        {
            return Find(Services, name) != null;
        }

        /// <summary>
        /// Adds a stopped service, as the control manager does when an installer registers one.
        /// </summary>
        public void CreateService(string name, ServiceStartMode startType, ServiceAccount account, string description)
        {
            var services = Services;
            if (Find(services, name) != null)
            {
                throw new InvalidOperationException($"Service '{name}' already exists");
            }

            services.Add(new[] { name, ServiceControllerStatus.Stopped.ToString(), startType.ToString(), account.ToString(), description, "" });
            Save(services);
        }

        public void DeleteService(string name)
        {
            var services = Services;
            services.Remove(Find(services, name));
            Save(services);
        }

        private static string[] Find(IEnumerable<string[]> services, string name)
        {
            ExceptionManager.ThrowOnNullOrWhitespace(name, "Service Name was not specified");
            return services.FirstOrDefault(s => s[0] == name);
        }

        private void Update(string name, Action<string[]> change)
        {
            var services = Services;
            var service = Find(services, name);
            if (service != null)
            {
                change(service);
                Save(services);
            }
        }

        private void Save(IEnumerable<string[]> services)
        {
            File.WriteAllLines(_storePath, services.Select(s => string.Join("\t", s)));
        }
    }
}
