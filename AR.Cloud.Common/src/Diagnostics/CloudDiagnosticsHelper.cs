/*
 * Reads diagnostics settings from Azure role configuration and decides whether role change events
 * affect logging. The log writers call IsLoggingChange from their Changed handlers and GetLogLevel
 * to refresh their minimum level. Both readers trace an error and fall back to defaults when
 * reading the setting throws. AddConfigElement edits an IIS configuration collection by replacing
 * entries by key.
 */
namespace AR.Cloud.Common.Diagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Microsoft.Web.Administration;
    using Microsoft.WindowsAzure.ServiceRuntime;
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

    public class CloudDiagnosticsHelper
    {
        private const string LogLevelConfigurationSettingName = "DiagnosticsLogLevel";

        private const string DiagnosticsConnectionStringSettingName = "DiagnosticsConnectionString";

        private const string WindowsEventLogDataSourcesSettingName = "WindowsEventLogDataSources";

        /// <summary>
        /// Split on ';' into three entries, one per event log source.
        /// </summary>
        private static readonly string[] DefaultWindowsEventLogDataSources = "System!*;Application!*;Security!*".Split(new[] {';'});

        public static bool IsLoggingChange(ReadOnlyCollection<RoleEnvironmentChange> changes)
        {
            // OfType drops topology changes, so only configuration-setting changes whose name
            // matches the log-level setting count.
            return changes.OfType<RoleEnvironmentConfigurationSettingChange>().Any(change => change.ConfigurationSettingName == LogLevelConfigurationSettingName);
        }

        private static bool ShouldResetLoggingForCurrentRoleInstance(IList<RoleEnvironmentConfigurationSettingChange> configurationSettingChanges)
        {
            // True only when every change is to the log level or to the event log sources; an
            // empty list gives 0 == 0, so it is also true.
            return configurationSettingChanges.Count(change => change.ConfigurationSettingName == LogLevelConfigurationSettingName || change.ConfigurationSettingName == WindowsEventLogDataSourcesSettingName) == configurationSettingChanges.Count;
        }

        private static void AddConfigElement(ConfigurationElementCollection appSettings, string key, string value)
        {
            // An existing entry with the same key is removed first, so the collection never holds
            // two entries for the key; the new entry goes at the end.
            if (appSettings.Any(t => t.GetAttributeValue("key").ToString() == key))
            {
                appSettings.Remove(appSettings.First(t => t.GetAttributeValue("key").ToString() == key));
            }

            var addElement = appSettings.CreateElement("add");
            addElement["key"] = key;
            addElement["value"] = value;
            appSettings.Add(addElement);
        }

        internal static LogLevel GetLogLevel()
        {
            try
            {
                var logLevel = RoleEnvironment.GetConfigurationSettingValue(LogLevelConfigurationSettingName);
                LogLevel parsedLogLevel;
                // The TryParse result is ignored and matching is case-insensitive, so "warning"
                // parses; an unknown or empty value returns default(LogLevel), the enum's zero
                // value, not Warning.
                Enum.TryParse(logLevel, true, out parsedLogLevel);
                return parsedLogLevel;
            }
            catch (Exception)
            {
                 // Reached only when reading the setting throws, for example when the setting is
                 // missing or no role environment is available.
                 System.Diagnostics.Trace.TraceError(string.Format("Can't parse {0} configuration setting. Using default 'Warning'.", LogLevelConfigurationSettingName));
                return LogLevel.Warning;
            }
        }
        internal static IEnumerable<string> GetWindowsEventLogDataSources()
        {
            try
            {
                var dataSources = RoleEnvironment.GetConfigurationSettingValue(WindowsEventLogDataSourcesSettingName);

                // A whitespace-only value uses the defaults; a null value throws on Trim and also
                // ends in the defaults through the catch.
                if (string.IsNullOrEmpty(dataSources.Trim()))
                {
                    return DefaultWindowsEventLogDataSources;
                }

                // Example: "System!*;;Application!*" gives two entries, and ";;" gives none, so
                // the defaults are returned below.
                var splitDataSources = dataSources.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                if (splitDataSources.Length == 0)
                {
                    return DefaultWindowsEventLogDataSources;
                }
                return splitDataSources;
            }
            catch (Exception)
            {
                System.Diagnostics.Trace.TraceError(string.Format("Can't parse {0} configuration setting. Using default 'System, Application and Security'.", WindowsEventLogDataSourcesSettingName));
                return DefaultWindowsEventLogDataSources;
            }
        }
    }
}
