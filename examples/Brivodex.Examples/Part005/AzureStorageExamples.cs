namespace Brivodex.Examples.Part005
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading;

    using AR.Cloud.Common.Audit;
    using AR.Cloud.Common.Classic.Storage.Blob;
    using AR.Cloud.Common.Classic.Storage.Queue;
    using AR.Cloud.Common.Classic.Storage.Table;
    using AR.Cloud.Common.Contracts.Ledger;

    using Microsoft.WindowsAzure.Storage;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Network;

    /// <summary>
    /// Part 005 against Azure storage (Azurite): the account is AZURE_STORAGE_CONNECTION_STRING, else the
    /// emulator's default ports (UseDevelopmentStorage=true).
    /// </summary>
    public static class AzureStorageExamples
    {
        private static CloudStorageAccount Account
        {
            get { return CloudStorageAccount.Parse(Environment.GetEnvironmentVariable("AZURE_STORAGE_CONNECTION_STRING") ?? "UseDevelopmentStorage=true"); }
        }

        /// <summary>
        /// azure-queue REQUEST-ID: queues a ledger request (its payload in a blob), reads it back and deletes it.
        /// </summary>
        public static int Queue(string[] args)
        {
            var provider = new CloudQueueProvider<CreateSMEPLedgerRequest>(Account, "brivodex-example-queue");
            provider.EnqueueRequest(new CreateSMEPLedgerRequest { RequestId = args.FirstOrDefault() ?? "example", DataCentreLocationCode = "AU" });
            var received = provider.DequeueRequest();
            Console.WriteLine("dequeued {0} for {1}, payload in blob {2}", received.Item1.GetRequestIdString(), received.Item1.DataCentreLocationCode, received.Item2.AsString);
            provider.DeleteMessage(received.Item2);
            return 0;
        }

        /// <summary>
        /// azure-blob FILE: uploads a file to a container with a stored access policy and prints its signed address.
        /// </summary>
        public static int Blob(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: azure-blob FILE");
                return 2;
            }

            var provider = new CloudBlobProvider(Account);
            var access = provider.CreateBlobContainerWithAccessKey("brivodex-examples");
            var blobName = Path.GetFileName(args[0]);
            provider.UploadFileToBlob("brivodex-examples", blobName, args[0]);
            Console.WriteLine("{0} bytes in {1}/{2}{3}", provider.DownloadBlobToByteArray("brivodex-examples", blobName).Length, access.Item1, blobName, access.Item2);
            Console.WriteLine("blobs: " + string.Join(", ", provider.ListBlobNames("brivodex-examples")));
            return 0;
        }

        /// <summary>
        /// azure-audit USER DESCRIPTION: writes an audit entry to the Audit table and reads the user's entries back.
        /// </summary>
        public static int Audit(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: azure-audit USER DESCRIPTION");
                return 2;
            }

            var retry = new NetworkUnavailableRetryAction(TimeSpan.FromSeconds(1), 3);
            var before = DateTimeOffset.UtcNow.AddSeconds(-1);
            new Auditor(Account, retry).Log(Guid.NewGuid(), "Example company", args[1], AuditEventType.CollaborationLogin, args[0], Guid.NewGuid(), "Administrator", "session", "subscription");

            var audit = new CloudTableProvider(Account, CloudTableNames.AuditTableName, retry);
            for (var i = 0; i < 50 && !audit.GetByPartitionKey<AuditEntry>(args[0]).Any(e => e.Timestamp >= before); i++)
            {
                Thread.Sleep(100);
            }

            foreach (var entry in audit.GetByPartitionKey<AuditEntry>(args[0]).OrderBy(e => e.Timestamp))
            {
                Console.WriteLine("{0:u} {1} {2}: {3} ({4})", entry.Timestamp, entry.MyDotUser, entry.EventType, entry.Description, entry.InstanceName);
            }

            return 0;
        }
    }
}
