/*
 * Runs a role-startup action and, if it throws, writes the exception text as a row in an Azure
 * storage table before rethrowing. The failure therefore still stops startup but leaves a record.
 * The connection string comes from role configuration, and the table is created on demand. Rows
 * are partitioned by role name, with a fresh GUID as row key.
 */
namespace AR.Cloud.Common.Diagnostics
{
    using System;

    using Microsoft.WindowsAzure.ServiceRuntime;
    using Microsoft.WindowsAzure.Storage;
    using Microsoft.WindowsAzure.Storage.Table;

    public static class RoleStartupErrorHandler
    {
        private const string DiagnosticsConnectionStringSettingName = "DiagnosticsConnectionString";
        
        /// <summary>
        /// A failure while logging is swallowed, so the action's own exception is the one rethrown,
        /// and `throw;` keeps its original stack trace.
        /// </summary>
        public static void Execute(Action action)
        {
            try
            {
                // If there any exception thrown from this event that will cause the application not to run.
                action();
            }
            catch (Exception ex)
            {
                // Log the exception 
                try
                {
                    LogErrorToTableStorage(ex);
                }
                catch
                {
                    // ignored
                }
                // Rethrow exception so that the application fails.
                throw;
            }
        }

        private static void LogErrorToTableStorage(Exception exception)
        {
            var deploymentId = RoleEnvironment.DeploymentId;
            var roleName = RoleEnvironment.CurrentRoleInstance.Role.Name;
            var roleInstanceId = RoleEnvironment.CurrentRoleInstance.Id;

            // Create an object to hold the error details.
            var errRecord = new RoleStartupErrors(roleName, roleInstanceId, deploymentId, exception.ToString());

            // A malformed or missing connection setting throws here, and Execute swallows that.
            var storageAccount = CloudStorageAccount.Parse(RoleEnvironment.GetConfigurationSettingValue(DiagnosticsConnectionStringSettingName));
            var tableClient = storageAccount.CreateCloudTableClient();
            // Creating the table if needed lets the first insert succeed on a storage account that
            // lacks it.
            tableClient.GetTableReference(RoleStartupErrors.TableName).CreateIfNotExists();
            var tableRef = tableClient.GetTableReference(RoleStartupErrors.TableName);
            // Insert entity into table.
            TableOperation insertOperation = TableOperation.Insert(errRecord);
            // The insert fails on duplicate keys; each record gets a new GUID row key, so repeated
            // failures of one role add separate rows.
            tableRef.Execute(insertOperation);
        }
    }

    /// <summary>
    /// PartitionKey is the role name and RowKey is a GUID, so all startup errors for one role share
    /// a partition.
    /// </summary>
    public sealed class RoleStartupErrors : TableEntity
    {
        /// <summary>
        /// Table name shared by the code that creates the table and the code that inserts into it.
        /// </summary>
        public static string TableName = "RoleStartupErrors";

        public RoleStartupErrors(string roleName, string roleInstanceId, string deploymentId, string errorText)
        {
            // A role name is required because it becomes the PartitionKey.
            if (string.IsNullOrEmpty(roleName))
            {
                throw new ArgumentException("roleName");
            }

            PartitionKey = roleName;
            RowKey = Guid.NewGuid().ToString();
            RoleInstanceId = roleInstanceId;
            DeploymentId = deploymentId;
            ErrorText = errorText;
        }

        public string DeploymentId { get; set; }

        public string RoleInstanceId { get; set; }

        public string ErrorText { get; set; }
    }
}
