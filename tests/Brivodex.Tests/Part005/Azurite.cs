namespace Brivodex.Tests.Part005
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Microsoft.WindowsAzure.Storage;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Network;

    /// <summary>
    /// The Azurite that test.sh starts: its connection string is in AZURE_STORAGE_CONNECTION_STRING.
    /// </summary>
    internal static class Azurite
    {
        public static readonly INetworkUnavailableRetryAction Retry = new NetworkUnavailableRetryAction(TimeSpan.FromMilliseconds(10), 3);

        public static string ConnectionString
        {
            get
            {
                return Environment.GetEnvironmentVariable("AZURE_STORAGE_CONNECTION_STRING")
                    ?? throw new InvalidOperationException("AZURE_STORAGE_CONNECTION_STRING is not set: run ./test.sh, which starts Azurite.");
            }
        }

        public static CloudStorageAccount Account
        {
            get { return CloudStorageAccount.Parse(ConnectionString); }
        }

        /// <summary>
        /// A new name that is valid for a queue, a container and a table.
        /// </summary>
        public static string NewName(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 16);
        }

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), NewName("brivodex"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    /// <summary>
    /// Sets environment variables for one test and restores them afterwards; the role environment stand-in and the
    /// IIS stand-in read theirs from there.
    /// </summary>
    internal sealed class EnvironmentScope : IDisposable
    {
        private readonly Dictionary<string, string> _saved = new Dictionary<string, string>();

        public EnvironmentScope(params string[] namesAndValues)
        {
            for (var i = 0; i < namesAndValues.Length; i += 2)
            {
                _saved[namesAndValues[i]] = Environment.GetEnvironmentVariable(namesAndValues[i]);
                Environment.SetEnvironmentVariable(namesAndValues[i], namesAndValues[i + 1]);
            }
        }

        /// <summary>
        /// Runs in a role of the cloud service, with the given role settings.
        /// </summary>
        public static EnvironmentScope Role(string roleName, string instanceId, params string[] settings)
        {
            var namesAndValues = new List<string> { "ROLE_DEPLOYMENT_ID", "deployment-1", "ROLE_NAME", roleName, "ROLE_INSTANCE_ID", instanceId };
            for (var i = 0; i < settings.Length; i += 2)
            {
                namesAndValues.Add("ROLE_SETTING_" + settings[i]);
                namesAndValues.Add(settings[i + 1]);
            }

            return new EnvironmentScope(namesAndValues.ToArray());
        }

        public void Dispose()
        {
            foreach (var saved in _saved)
            {
                Environment.SetEnvironmentVariable(saved.Key, saved.Value);
            }
        }
    }
}
