namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.Context
{
    using System;
    using System.Reflection;

    /// <summary>
    /// What kind of process the code runs in.
    /// </summary>
    public static class ApplicationContext
    {
        /// <summary>
        /// Gets a value indicating whether the process is a client program run by a user, rather than a
        /// service or a web host. Windows tells this through <see cref="Environment.UserInteractive"/>.
        /// Mono always reports false there; under Mono a service (mono-service) or a web host runs the
        /// program in a second application domain, while a client runs its exe in the default one.
        /// </summary>
        public static bool IsClientProcess
        {
            get
            {
                return Type.GetType("Mono.Runtime") == null
                    ? Environment.UserInteractive
                    : AppDomain.CurrentDomain.IsDefaultAppDomain() && Assembly.GetEntryAssembly() != null;
            }
        }
    }
}
