/*
 * Resolves a CloudStorageAccount from a JSON object in configuration that maps data-centre
 * location codes to connection strings, and creates storage queues on that account.
 */
using VALNEVIK.Brivodex.Cloud.Configuration;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;
using Newtonsoft.Json;
using Microsoft.WindowsAzure.Storage;
using System;
using System.Collections.Generic;
using Microsoft.WindowsAzure.Storage.Queue;

namespace AR.Cloud.Common.Classic.Storage
{
    public class CloudProviderFactory : ICloudProviderFactory
    {
        private readonly ICollaborationServicesConfiguration _collaborationServicesConfiguration;

        public CloudProviderFactory(ICollaborationServicesConfiguration collaborationServicesConfiguration)
        {
            _collaborationServicesConfiguration = collaborationServicesConfiguration;
        }

        public CloudStorageAccount GetStorageAccount(string dataCentreLocation)
        {
            // The configuration string is parsed again on every call, for example {"AU":
            // "<connection string>"}. A JSON null literal yields null and is rejected below.
            var jsonConnectionStrings = JsonConvert.DeserializeObject<Dictionary<string, string>>(_collaborationServicesConfiguration.StorageAccountConnectionStrings);
            if (jsonConnectionStrings == null)
                throw new InvalidOperationException("Storage account connection strings has invalid json format in Collaboration services configuration.");

            // The lookup uses the default dictionary comparer, so location codes must match in
            // case as well as spelling.
            if (!jsonConnectionStrings.ContainsKey(dataCentreLocation))
                throw new InvalidOperationException($"There is no storage account connection string with data centre location {dataCentreLocation} in the Collaboration services configuration.");

            // CloudStorageAccount.Parse throws FormatException if the stored connection string is
            // malformed.
            return CloudStorageAccount.Parse(jsonConnectionStrings[dataCentreLocation]);
        }

        public CloudQueue CreateCloudQueue(string dataCentreLocationCode, string cloudQueueName)
        {
            // Each call resolves the account again and checks that the queue exists, creating it
            // if needed.
            var cloudQueue = GetStorageAccount(dataCentreLocationCode).CreateCloudQueueClient().GetQueueReference(cloudQueueName);
            cloudQueue.CreateIfNotExists();
            return cloudQueue;
        }
    }
}
