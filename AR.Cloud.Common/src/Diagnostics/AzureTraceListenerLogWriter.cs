/*
 * Filters and prefixes log output for a trace-listener writer. When the Azure role environment is
 * available, a level must pass both a configured minimum read from role configuration and the base
 * writer's own check. That minimum is read at construction and read again whenever a role
 * configuration change touches the log-level setting. Each Log call checks the level first and
 * then asks subclasses for a prefix through GetLogMessagePrefixCore. A prefix hook that throws is
 * treated as no prefix, so the message is still logged.
 */
namespace AR.Cloud.Common.Diagnostics
{
    using System;
    using System.Reflection;

    using Microsoft.WindowsAzure.ServiceRuntime;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

    public class AzureTraceListenerLogWriter : TraceListenerLogWriter
    {
        /// <summary>
        /// Read once when the type is loaded; subclasses put it at the start of their prefixes.
        /// </summary>
        protected static Version AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

        /// <summary>
        /// Captured once, so if the role environment was not available at construction, the
        /// configured level is ignored for this instance's whole lifetime.
        /// </summary>
        private readonly bool _isRoleEnvironmentAvailable;

        private LogLevel _configuredAzureLogLevel;

        public AzureTraceListenerLogWriter(string sourceName)
            : base(sourceName)
        {
            _isRoleEnvironmentAvailable = RoleEnvironment.IsAvailable;
            _configuredAzureLogLevel = CloudDiagnosticsHelper.GetLogLevel();

            RoleEnvironment.Changed += (sender, args) =>
                {
                    // Only a change to the log-level setting causes a reread; other setting
                    // changes leave the cached level as it is.
                    if (CloudDiagnosticsHelper.IsLoggingChange(args.Changes))
                    {
                        _configuredAzureLogLevel = CloudDiagnosticsHelper.GetLogLevel();
                    }
                };
        }

        protected override bool IsEnabledImpl(LogLevel level)
        {
            if (level == LogLevel.None)
            {
                return false;
            }

            // Compares enum values, so the result depends on the declared order of LogLevel;
            // outside a role environment only the base check applies.
            return _isRoleEnvironmentAvailable ? level >= _configuredAzureLogLevel && base.IsEnabledImpl(level) : base.IsEnabledImpl(level);
        }

        public override void Log(LogLevel level, IFormatProvider formatProvider, string format, params object[] parameters)
        {
            if (!IsEnabledImpl(level))
            {
                return;
            }

            var message = GetLogMessagePrefix();
            // The prefix is joined to the format string before formatting, so it goes through
            // string.Format together with the parameters.
            base.Log(level, formatProvider, message == null ? format : string.Format("{0}{1}", message, format), parameters);
        }

        public override void Log(LogLevel level, string message)
        {
            if (!IsEnabledImpl(level))
            {
                return;
            }

            var logMessagePrefix = GetLogMessagePrefix();
            base.Log(level, logMessagePrefix == null ? message : string.Format("{0}{1}", logMessagePrefix, message));
        }

        /// <summary>
        /// Any exception from the subclass hook is swallowed, so a failing prefix never stops a
        /// message from being written.
        /// </summary>
        private string GetLogMessagePrefix()
        {
            try
            {
                return GetLogMessagePrefixCore();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Default hook: null means the message is logged unchanged.
        /// </summary>
        protected virtual string GetLogMessagePrefixCore()
        {
            return null;
        }
    }
}
