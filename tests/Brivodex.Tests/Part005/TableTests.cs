/*
 * Tests CloudTableProvider and the storage factories against Azurite.Account. It covers saving,
 * reading, updating and deleting entities, the behaviour on a missing table or row, and EndTime on
 * status entities. It also covers the choice of storage account by data-centre code, the auditor,
 * the trusted issuer registry and the company-file token cache lookup. Most tests use a table
 * named through Azurite.NewName. The pool status, audit, trusted issuer and token cache tests use
 * fixed names from CloudTableNames, so their tables are shared across runs and their rows are
 * found by new Guids, generated names or thumbprints.
 */
namespace Brivodex.Tests.Part005
{
    using System;
    using System.Collections.Generic;
    using System.IdentityModel.Tokens;
    using System.Linq;
    using System.Threading;

    using AR.Cloud.Common.Audit;
    using AR.Cloud.Common.Classic.Storage;
    using AR.Cloud.Common.Classic.Storage.Blob;
    using AR.Cloud.Common.Classic.Storage.Queue;
    using AR.Cloud.Common.Classic.Storage.Table;
    using AR.Cloud.Common.Contracts.Ledger;
    using AR.Cloud.Common.IdentityModel;
    using AR.Cloud.Common.Security;

    using Microsoft.WindowsAzure.Storage;

    using Newtonsoft.Json;

    using VALNEVIK.Brivodex.Cloud.Configuration;
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

    using Xunit;

    [Collection("Part005")]
    public class TableTests
    {
        [Fact]
        public void EntitiesAreSavedReadUpdatedAndDeleted()
        {
            var table = new CloudTableProvider(Azurite.Account, Azurite.NewName("t"), Azurite.Retry);
            var entity = new CreateSMEPLedgerWorkerStatusEntity(Guid.NewGuid()) { State = CreateSMEPLedgerWorkerState.NotStarted.ToString() };
            table.Save(entity);

            var read = table.GetByRowAndPartitionKey<CreateSMEPLedgerWorkerStatusEntity>(entity.RowKey, entity.PartitionKey);
            Assert.Equal(entity.DataFileGuid, read.DataFileGuid);
            // A new status entity in the NotStarted state has no EndTime.
            Assert.Null(read.EndTime);

            read.State = CreateSMEPLedgerWorkerState.TaskCompleted.ToString();
            // Updating to TaskCompleted is expected to set EndTime, which the row read back by row
            // key alone shows.
            table.Update(read);
            Assert.NotNull(table.GetByRowKey<CreateSMEPLedgerWorkerStatusEntity>(entity.RowKey).Single().EndTime);

            // Delete takes a predicate over entities; afterwards the partition holds no rows.
            table.Delete<CreateSMEPLedgerWorkerStatusEntity>(e => e.RowKey == entity.RowKey);
            Assert.Empty(table.GetByPartitionKey<CreateSMEPLedgerWorkerStatusEntity>(entity.PartitionKey));
        }

        [Fact]
        public void MissingTableReadsEmptyAMissingRowDeletesQuietlyAndCannotBeUpdated()
        {
            var table = new CloudTableProvider(Azurite.Account, Azurite.NewName("t"), Azurite.Retry);
            // A table that was never created reads as empty rather than throwing.
            Assert.Empty(table.Get<TrustedIssuer>(t => true));
            // Deleting a row that doesn't exist returns quietly.
            table.Delete("no-row", "no-partition");
            // Update of an entity with no stored row throws StorageException, even with the
            // wildcard ETag "*".
            Assert.Throws<StorageException>(() => table.Update(new TrustedIssuer { ETag = "*" }));
        }

        [Theory]
        [InlineData(PoolCreationState.CreatingElasticPool, false)]
        [InlineData(PoolCreationState.TaskComplete, true)]
        public void PoolCreationStatusIsSavedAndEndsWhenTheTaskIsComplete(PoolCreationState state, bool ended)
        {
            var table = new CloudTableProvider(Azurite.Account, CloudTableNames.PoolCreationStatus, Azurite.Retry);
            var entity = new PoolCreationStatusEntity(Guid.NewGuid().ToString()) { State = state.ToString() };
            table.Save(entity);
            // EndTime is set on save only for TaskComplete; CreatingElasticPool leaves it null.
            Assert.Equal(ended, table.GetByRowKey<PoolCreationStatusEntity>(entity.RowKey).Single().EndTime.HasValue);
        }

        [Fact]
        public void FactoriesUseTheStorageAccountOfTheDataCentre()
        {
            // The StorageAccountConnectionStrings setting is a JSON object from data-centre code
            // to connection string; only AU is listed here.
            var accounts = JsonConvert.SerializeObject(new Dictionary<string, string> { { "AU", Azurite.ConnectionString } });
            using (EnvironmentScope.Role("Worker", "Worker_IN_0", "StorageAccountConnectionStrings", accounts, "QueueNamePrefix", "dev"))
            {
                var configuration = CloudConfiguration.Configuration;
                Assert.Equal(Azurite.Account.TableEndpoint, new CloudProviderFactory(configuration).GetStorageAccount("AU").TableEndpoint);
                // A code that isn't listed, such as NZ, throws InvalidOperationException.
                Assert.Throws<InvalidOperationException>(() => new CloudProviderFactory(configuration).GetStorageAccount("NZ"));

                var queue = new CloudQueueProviderFactory<CreateSMEPLedgerRequest>(configuration).Create("AU", CloudQueueNames.UploadCompanyFileQueueName);
                // The queue name is fixed, so the queue is cleared first; otherwise a message left
                // from an earlier run could be dequeued instead of r5.
                queue.ClearQueue();
                queue.EnqueueRequest(new CreateSMEPLedgerRequest { RequestId = "r5" });
                // The QueueNamePrefix value dev is joined to the queue name with a dash.
                Assert.Equal("dev-upload-company-file-queue", queue.QueueName);
                Assert.Equal("r5", queue.DequeueRequest(TimeSpan.FromMinutes(1)).Item1.RequestId);

                var container = Azurite.NewName("c");
                new CloudBlobProviderFactory(configuration).Create("AU").CreateBlobContainer(container);
                // Checked through a blob client of Azurite.Account directly, so the factory's AU
                // account must point at the same storage.
                Assert.True(Azurite.Account.CreateCloudBlobClient().GetContainerReference(container).Exists());

                var table = new CloudTableProviderFactory(configuration, Azurite.Retry).Create("AU", Azurite.NewName("t"));
                table.Save(new TrustedIssuer { Name = "issuer" });
                Assert.Equal("issuer", table.Get<TrustedIssuer>(t => true).Single().Name);
            }
        }

        [Theory]
        [InlineData(false, "Not running in Azure")]
        [InlineData(true, "Web_IN_1")]
        public void AuditorWritesTheEntryToTheAuditTable(bool inRole, string instanceName)
        {
            var user = Azurite.NewName("user");
            // Outside a role a plain EnvironmentScope is used and the instance name is expected to
            // be the fixed text "Not running in Azure"; inside a role it is the instance id.
            using (inRole ? EnvironmentScope.Role("Web", "Web_IN_1") : new EnvironmentScope())
            {
                // The user name from Azurite.NewName is also the partition key used to read the
                // entry back.
                new Auditor(Azurite.Account, Azurite.Retry).Log(Guid.NewGuid(), "Company", "opened", AuditEventType.CollaborationLogin, user, Guid.NewGuid(), "Administrator", "s1", "sub1");
            }

            var audit = new CloudTableProvider(Azurite.Account, CloudTableNames.AuditTableName, Azurite.Retry);
            AuditEntry entry = null;
            // The table is polled for up to 20 seconds for the entry; if none arrives, entry stays
            // null and the asserts below fail.
            SpinWait.SpinUntil(() => (entry = audit.GetByPartitionKey<AuditEntry>(user).SingleOrDefault()) != null, TimeSpan.FromSeconds(20));
            Assert.Equal("opened", entry.Description);
            Assert.Equal("CollaborationLogin", entry.EventType);
            Assert.Equal(instanceName, entry.InstanceName);
        }

        [Fact]
        public void OnlyListedIssuerCertificatesAreTrusted()
        {
            // A self-signed certificate is made in a new folder; only its public part is used
            // here.
            var certificate = new TestCertificate(Azurite.NewFolder()).Certificate;
            var token = new X509SecurityToken(certificate);
            using (EnvironmentScope.Role("Sts", "Sts_IN_0", "TrustedIssuerStorageConnectionString", Azurite.ConnectionString))
            {
                var registry = new TableStorageIssuerNameRegistry();
                // Before the certificate is listed, its token is rejected, and a token that isn't
                // a certificate is rejected as well.
                Assert.Throws<SecurityTokenValidationException>(() => registry.GetIssuerName(token));
                Assert.Throws<SecurityTokenValidationException>(() => registry.GetIssuerName(new UserNameSecurityToken("user", "password")));

                new CloudTableProvider(Azurite.Account, CloudTableNames.TrustedIssuer, Azurite.Retry)
                    .Save(new TrustedIssuer { Name = "test issuer", Thumbprint = certificate.Thumbprint.ToLowerInvariant() });
                // The returned name is the certificate's issuer name, not the Name saved in the
                // table.
                Assert.Equal(certificate.IssuerName.Name, registry.GetIssuerName(token, "any"));
            }
        }

        [Fact]
        public void CachedCompanyFileTokenIsReadAndAMissingOneGivesNull()
        {
            var table = new CloudTableProvider(Azurite.Account, CloudTableNames.CompanyFileTokenCache, Azurite.Retry);
            Guid session = Guid.NewGuid(), companyFile = Guid.NewGuid();
            table.Save(new CompanyFileTokenCacheEntry(Guid.NewGuid(), "user", "token-1", DateTime.UtcNow.AddHours(1), companyFile, session,
                "Administrator", "Server=cf", 1, 2, 3, Guid.NewGuid(), new byte[] { 1, 2 }, DateTime.UtcNow, Guid.NewGuid(), 4));
            var logger = LogManager.GetCurrentClassLogger();

            // The lookup by the saved session and company file returns the token and user name; a
            // session with no entry gives null instead of throwing.
            var info = Azurite.Retry.GetTokenFromTableStorage(table, logger, session, companyFile);
            Assert.Equal("token-1", info.Token);
            Assert.Equal("Administrator", info.CompanyFileUsername);
            Assert.Null(Azurite.Retry.GetTokenFromTableStorage(table, logger, Guid.NewGuid(), companyFile));
        }
    }
}
