// Stand-in for Microsoft.WindowsAzure.ServiceRuntime.RoleEnvironmentChangedEventArgs: the changes of one update.
namespace Microsoft.WindowsAzure.ServiceRuntime
{
    using System;
    using System.Collections.ObjectModel;

    public class RoleEnvironmentChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Public here; the real constructor is not public.
        /// </summary>
        public RoleEnvironmentChangedEventArgs(ReadOnlyCollection<RoleEnvironmentChange> changes)
        {
            Changes = changes;
        }

        public ReadOnlyCollection<RoleEnvironmentChange> Changes { get; }
    }
}
