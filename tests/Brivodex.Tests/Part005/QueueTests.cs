/*
 * Checks the queue providers, factory, publisher and readers against the Azurite storage behind
 * Azurite.Account. Each test works on a queue with a fresh random name, so no test sees another's
 * messages. The blob-backed provider is checked for its round trip, hiding and clearing, and the
 * simple provider for carrying the request in the message text. The reader tests run Receive on
 * their own thread, wait for the handlers to finish, then call Stop and join that thread.
 */
namespace Brivodex.Tests.Part005
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Threading;

    using AR.Cloud.Common.Classic.Storage.Blob;
    using AR.Cloud.Common.Classic.Storage.Queue;
    using AR.Cloud.Common.Contracts.Ledger;

    using Xunit;

    /// <summary>
    /// Being in the Part005 collection keeps xUnit from running these tests in parallel with the
    /// other tests of that collection.
    /// </summary>
    [Collection("Part005")]
    public class QueueTests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RequestTravelsInABlobAndDeleteRemovesBoth(bool asJson)
        {
            // The queue name is the prefix plus 16 hex digits from a new Guid; asJson is given
            // both here and to the matching Enqueue call below.
            var provider = new CloudQueueProvider<CreateSMEPLedgerRequest>(Azurite.Account, Azurite.NewName("q"), asJson);
            var request = new CreateSMEPLedgerRequest { RequestId = "r1", TenancyDetail = new SMEPTenancyDetail() };
            if (asJson)
            {
                provider.EnqueueRequestAsJson(request);
            }
            else
            {
                provider.EnqueueRequest(request);
            }

            var received = provider.DequeueRequest();
            // The message text is the name of a blob in the shared container, and that blob holds
            // the request, so the test opens it to see how the request was stored.
            var payload = Azurite.Account.CreateCloudBlobClient().GetContainerReference(BlobContainerNames.BlobContainerName)
                .GetBlockBlobReference(received.Item2.AsString);
            Assert.Equal("r1", received.Item1.RequestId);
            // The JSON form is told apart only by its leading brace; the other form must not start
            // with one.
            Assert.Equal(asJson, payload.DownloadText().StartsWith("{"));
            Assert.True(received.Item2.ExpirationTime > received.Item2.NextVisibleTime);

            provider.DeleteMessage(received.Item2);
            // Deleting the message must also delete its blob, or blobs would pile up in the shared
            // container.
            Assert.False(payload.Exists());
            Assert.Null(provider.DequeueCloudQueueMessage(TimeSpan.FromMinutes(1)));
            // A null request is rejected with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => provider.EnqueueRequest(null));
        }

        [Fact]
        public void HiddenMessageComesBackWhenItsVisibilityEndsAndClearEmptiesTheQueue()
        {
            var provider = new CloudQueueProvider<CreateSMEPLedgerRequest>(Azurite.Account, Azurite.NewName("q"));
            provider.EnqueueRequest(new CreateSMEPLedgerRequest { RequestId = "r2" });

            // The first dequeue hides the only message for a minute, so the next dequeue finds
            // nothing and returns null.
            var first = provider.DequeueRequest(TimeSpan.FromMinutes(1));
            Assert.Null(provider.DequeueRequest(TimeSpan.FromMinutes(1)));
            // A zero visibility timeout makes the hidden message visible again at once, which is
            // why the third dequeue gets r2 back.
            provider.UpdateVisibilityTimeout(first.Item2, TimeSpan.Zero);
            Assert.Equal("r2", provider.DequeueRequest(TimeSpan.FromMinutes(1)).Item1.RequestId);

            provider.EnqueueRequest(new CreateSMEPLedgerRequest { RequestId = "r3" }, TimeSpan.FromMinutes(5), null);
            // Even the message just enqueued with the extra arguments must be gone after
            // ClearQueue.
            provider.ClearQueue();
            Assert.Null(provider.DequeueCloudQueueMessage(TimeSpan.FromMinutes(1)));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SimpleProviderCarriesTheRequestInTheMessage(bool isJson)
        {
            // Unlike the blob-backed provider, this one is expected to carry the serialized
            // request in the message itself, as the check on AsString shows.
            var provider = new CloudSimpleQueueProvider<CreateSMEPLedgerRequest>(Azurite.Account, Azurite.NewName("s"), TimeSpan.FromMinutes(5), isJson);
            var request = new CreateSMEPLedgerRequest { RequestId = "r4" };
            if (isJson)
            {
                provider.EnqueueRequestAsJson(request);
            }
            else
            {
                provider.EnqueueRequest(request);
            }

            var received = provider.DequeueRequest(TimeSpan.FromMinutes(1));
            Assert.Equal("r4", received.Item1.RequestId);
            Assert.Equal(isJson, received.Item2.AsString.StartsWith("{"));
            provider.DeleteMessage(received.Item2);
            Assert.Null(provider.DequeueCloudQueueMessage(TimeSpan.FromMinutes(1)));
        }

        [Fact]
        public void FactoryOpensTheQueueAndThePublisherSendsTheSerializedText()
        {
            var queue = new CloudQueueFactory().Create(Azurite.ConnectionString, Azurite.NewName("f"));
            // The publisher turns each item into text with the given function, so 7 goes on the
            // queue as "n=7".
            new CloudQueuePublisher<int>(queue, n => "n=" + n).EnqueueMessage(7);
            Assert.Equal("n=7", queue.GetMessage().AsString);
        }

        [Fact]
        public void FactoryGivesNullWhenStorageDoesNotAnswer()
        {
            // Same account and key as Azurite, but the queue endpoint is port 1 on the loopback
            // address, where no storage is expected to answer.
            var nowhere = "DefaultEndpointsProtocol=http;AccountName=devstoreaccount1;AccountKey="
                + Azurite.Account.Credentials.ExportBase64EncodedKey() + ";QueueEndpoint=http://127.0.0.1:1/devstoreaccount1";
            // When storage cannot be reached the factory is expected to return null rather than
            // throw.
            Assert.Null(new CloudQueueFactory().Create(nowhere, "q", 2000));
        }

        [Fact]
        public void ReaderHandsEachRequestToAWorkerThread()
        {
            var provider = new CloudQueueProvider<CreateSMEPLedgerRequest>(Azurite.Account, Azurite.NewName("r"));
            foreach (var id in new[] { "a", "b", "c" })
            {
                provider.EnqueueRequest(new CreateSMEPLedgerRequest { RequestId = id });
            }

            var reader = new CloudQueueReader<CreateSMEPLedgerRequest>(provider, TimeSpan.FromMilliseconds(50), TimeSpan.FromSeconds(10), TimeSpan.FromMinutes(1));
            var seen = new ConcurrentBag<string>();
            // Receive keeps running until Stop, so it runs on its own thread while the test thread
            // waits.
            var receiving = new Thread(() => reader.Receive(m =>
            {
                seen.Add(m.Item1.RequestId);
                // Each handler deletes its message; otherwise the message would come back once its
                // visibility ends.
                reader.DeleteMessage(m.Item2);
            }));
            receiving.Start();
            // SpinUntil gives up after 30 seconds without failing, so a timeout shows up only in
            // the assertions below.
            SpinWait.SpinUntil(() => seen.Count == 3, TimeSpan.FromSeconds(30));
            reader.Stop();

            // Join returning true proves that Receive returned after Stop.
            Assert.True(receiving.Join(TimeSpan.FromSeconds(10)));
            // The order in which the messages are handled is not checked, so the ids are sorted
            // before comparing.
            Assert.Equal(new[] { "a", "b", "c" }, seen.OrderBy(s => s));
            Assert.Null(provider.DequeueCloudQueueMessage(TimeSpan.FromMinutes(1)));
        }

        [Fact]
        public void BalancedReaderRunsNoMoreJobsAtOnceThanItHasWorkers()
        {
            var provider = new CloudQueueProvider<CreateSMEPLedgerRequest>(Azurite.Account, Azurite.NewName("b"));
            foreach (var id in new[] { "a", "b", "c", "d" })
            {
                provider.EnqueueRequest(new CreateSMEPLedgerRequest { RequestId = id });
            }

            // The first argument, 2, is the number of workers whose limit this test checks.
            var reader = new BalancedCloudQueueReader<CreateSMEPLedgerRequest>(2, provider, TimeSpan.FromMilliseconds(20), TimeSpan.FromSeconds(10), TimeSpan.FromMinutes(1));
            var done = new ConcurrentBag<string>();
            int running = 0, most = 0;
            var receiving = new Thread(() => reader.Receive(m =>
            {
                // running counts the handlers active right now, and most keeps the highest count
                // seen.
                var now = Interlocked.Increment(ref running);
                InterlockedMax(ref most, now);
                // The 300 ms sleep keeps handlers overlapping, so a reader running more than two
                // at once would push most above 2.
                Thread.Sleep(300);
                Interlocked.Decrement(ref running);
                reader.DeleteMessage(m.Item2);
                done.Add(m.Item1.RequestId);
            }));
            receiving.Start();
            SpinWait.SpinUntil(() => done.Count == 4, TimeSpan.FromSeconds(30));
            reader.Stop();

            Assert.True(receiving.Join(TimeSpan.FromSeconds(10)));
            Assert.Equal(4, done.Count);
            Assert.InRange(most, 1, 2);
        }

        /// <summary>
        /// Raises target to value only when value is larger, without a lock. Example: target 1,
        /// value 2: seen is 1, CompareExchange stores 2 and returns 1, and the loop ends. If
        /// another thread stored 2 first, CompareExchange returns 2, the loop reads seen as 2 and
        /// stops, since 2 is not larger.
        /// </summary>
        private static void InterlockedMax(ref int target, int value)
        {
            int seen;
            while (value > (seen = target) && Interlocked.CompareExchange(ref target, value, seen) != seen)
            {
            }
        }
    }
}
