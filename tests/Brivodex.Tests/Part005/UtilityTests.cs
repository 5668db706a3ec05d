/*
 * Tests assorted helpers: certificate-based encryption with CryptoHelper, gzip compression of a
 * company file, data contract and JSON serialization of requests, and TimeSpan helpers for random
 * times, day wrapping and Sydney-to-UTC conversion. It also covers TimeoutAction, retrying
 * SqlConnection opening and an argument check in ShareUtils.
 */
namespace Brivodex.Tests.Part005
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;

    using AR.Cloud.Common.Contracts.Ledger;
    using AR.Cloud.Common.Database;
    using AR.Cloud.Common.FileSystem;
    using AR.Cloud.Common.Utility;

    using Xunit;

    [Collection("Part005")]
    public class UtilityTests
    {
        [Fact]
        public void MachineCertificateEncryptsAndDecrypts()
        {
            // CryptoHelper gets only a thumbprint, so the certificate with its key goes into the
            // machine store; it is removed in finally so the store doesn't keep test certificates.
            var certificate = TestCertificate.AddToMachineStore(Azurite.NewFolder());
            try
            {
                var crypto = new CryptoHelper(certificate.Certificate.Thumbprint);
                var encrypted = crypto.Encrypt("Server=cf;Password=secret");
                Assert.NotEqual("Server=cf;Password=secret", encrypted);
                Assert.Equal("Server=cf;Password=secret", crypto.Decrypt(encrypted));
                // A non-ASCII character must survive the round trip, so plain ASCII can't be the
                // text encoding used.
                Assert.Equal("Password=Zoë", crypto.Decrypt(crypto.Encrypt("Password=Zoë")));
            }
            finally
            {
                certificate.RemoveFromMachineStore();
            }
        }

        [Fact]
        public void CompanyFileIsGzippedAndBack()
        {
            var folder = Azurite.NewFolder();
            var output = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;
            var file = Path.Combine(folder, "company.myo");
            var content = new byte[10000];
            new Random(5).NextBytes(content);
            File.WriteAllBytes(file, content);

            var compressor = new FileCompressor();
            var compressed = compressor.Compress(file, output);
            // Compress writes name.gz into the given output folder and returns that path.
            Assert.Equal(Path.Combine(output, "company.myo.gz"), compressed);
            var unzipped = compressor.Unzip(compressed);
            // Unzip appends .myox to the compressed path, giving company.myo.gz.myox next to the
            // .gz file.
            Assert.Equal(compressed + ".myox", unzipped);
            Assert.Equal(content, File.ReadAllBytes(unzipped));
            // A missing source file throws FileNotFoundException from the overload without an
            // output folder.
            Assert.Throws<FileNotFoundException>(() => compressor.Compress(Path.Combine(folder, "missing.myo")));
        }

        [Fact]
        public void RequestsSerializeToDataContractBytesAndJson()
        {
            var request = new CreateSMEPLedgerRequest { RequestId = "r6", DataCentreLocationCode = "AU", TenancyDetail = new SMEPTenancyDetail() };
            // The round trip goes through data contract bytes, and the nested TenancyDetail must
            // survive it.
            var copy = request.ToByteArray().FromByteArray<CreateSMEPLedgerRequest>();
            Assert.Equal("AU", copy.DataCentreLocationCode);
            Assert.NotNull(copy.TenancyDetail);
            Assert.Contains("\"RequestId\":\"r6\"", request.ToJson());
        }

        [Theory]
        [InlineData("22:00", "02:00")]
        [InlineData("01:00", "03:00")]
        public void RandomTimeFallsInTheWindowAcrossMidnight(string start, string end)
        {
            // The 22:00–02:00 window crosses midnight, so a valid time is at or after 22:00 or
            // before 02:00; 01:00–03:00 is an ordinary window. Fifty draws make an out-of-window
            // result likely to show.
            TimeSpan from = TimeSpan.Parse(start), to = TimeSpan.Parse(end);
            for (var i = 0; i < 50; i++)
            {
                var time = from.GetRandomTimeSpan(to);
                Assert.True(from < to ? time >= from && time < to : time >= from || time < to, time.ToString());
            }

            // An empty window, with start equal to end, throws ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => from.GetRandomTimeSpan(from));
        }

        [Fact]
        public void TimesNormalizeToTheDayAndConvertFromSydneyTime()
        {
            // One day and 2:30 wraps to 02:30.
            Assert.Equal(new TimeSpan(2, 30, 0), new TimeSpan(1, 2, 30, 0).NormalizeTo24Hours());

            var zones = Azurite.NewFolder();
            File.Copy("/usr/share/zoneinfo/Australia/Sydney", Path.Combine(zones, "AUS Eastern Standard Time"));
            using (new EnvironmentScope("TZDIR", zones))
            {
                // 02:00 in Sydney is 16:00 UTC in standard time (UTC+10) or 15:00 UTC in daylight
                // time (UTC+11), so either is accepted depending on the current date.
                Assert.Contains(new TimeSpan(2, 0, 0).ToUtc(), new[] { TimeSpan.FromHours(15), TimeSpan.FromHours(16) });
            }
        }

        [Fact]
        public void TimeoutActionReportsWhetherTheActionFinishedInTime()
        {
            // A 2000 ms action with a 50 ms limit is not complete when Run returns.
            var slow = new TimeoutAction(() => Thread.Sleep(2000), 50);
            slow.Run();
            Assert.False(slow.IsComplete);

            var quick = new TimeoutAction(() => { }, 5000);
            quick.Run();
            Assert.True(quick.IsComplete);
        }

        [Fact]
        public void OpenRetriesAnUnreachableServerThenThrowsAndEnsureOpenLeavesItClosed()
        {
            // The loopback address on port 1 with a 2 second connect timeout.
            var connection = new SqlConnection("Data Source=127.0.0.1,1;Connect Timeout=2");
            var watch = Stopwatch.StartNew();
            // Three attempts with a 300 ms pause leave two pauses, so at least 600 ms pass before
            // the SqlException surfaces.
            Assert.ThrowsAny<SqlException>(() => connection.Open(3, 300));
            Assert.True(watch.ElapsedMilliseconds >= 600);

            // EnsureOpen after a failed open throws nothing and leaves the connection Closed.
            connection.EnsureOpen();
            Assert.Equal(ConnectionState.Closed, connection.State);
        }

        [Fact]
        public void ShareNeedsAPath()
        {
            // A whitespace-only path is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => ShareUtils.CreateShare(" ", "share"));
        }
    }
}
