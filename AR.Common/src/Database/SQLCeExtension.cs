namespace AR.Common.Database
{
    using System;
    using System.Reflection;
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

    /// <summary>
    /// Provides methods that invokes methods in Brivodex.SqlServer.Compact dll.
    /// </summary>
    public static class SQLCeExtension
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Executes the specified method which is defined in Brivodex.SqlServer.Compact dll.
        /// </summary>
        /// <typeparam name="T">The return type of the method to invoke.</typeparam>
        /// <param name="methodName">Name of the method to execute.</param>
        /// <param name="parameters">The parameters of the method to be invoked.</param>
        /// <returns>The result of the method to execute.</returns>
        public static T Execute<T>(string methodName, params object[] parameters)
        {
            // The type is resolved by name at run time, so this assembly needs no compile-time
            // reference to it. The true argument makes a missing assembly or type throw instead of
            // returning null.
            Type type = Type.GetType("Brivodex.SqlServer.Compact.SQLCompactService, Brivodex.SqlServer.Compact", true);

            // Only public static methods are found. If the name is overloaded, GetMethod throws
            // AmbiguousMatchException.
            MethodInfo method = type.GetMethod(
                methodName,
                BindingFlags.Public | BindingFlags.Static);

            if (method == null)
            {
                throw new MissingMethodException(string.Format("Can't find {0} method to invoke.", methodName));
            }

            Logger.Log(LogLevel.Debug, "Calling Sql Compact {0} for {1}", methodName, typeof(T));
            try
            {
                // The result is cast to T, so a mismatched return type throws
                // InvalidCastException. Execute<object> accepts void methods, because they return
                // null.
                return (T)method.Invoke(null, parameters);
            }
            catch (TargetInvocationException tie)
            {
                if (tie.InnerException != null)
                {
                    // This rethrows the real exception with its original stack trace, so callers
                    // can catch the underlying type rather than the reflection wrapper.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(tie.InnerException).Throw();
                }

                throw;
            }
            finally
            {
                Logger.Log(LogLevel.Debug, "Completed Sql Compact {0} for {1}", methodName, typeof(T));
            }
        }
    }
}
