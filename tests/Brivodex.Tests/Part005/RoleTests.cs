/*
 * Tests the role start-up error handler, the IIS configuration written for a role instance, the
 * trace listener log writers and the check for a logging change in a configuration change. Several
 * tests run inside EnvironmentScope blocks that are given a role name, an instance id and
 * settings. Capture attaches a TextWriterTraceListener to the process-wide Trace.Listeners to read
 * what a writer produced and removes it afterwards. Because both touch shared process state, the
 * class sits in the Part005 collection.
 */
namespace Brivodex.Tests.Part005
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security.Principal;
    using System.Threading;
    using System.Xml.Linq;

    using AR.Cloud.Common.Classic.Configuration;
    using AR.Cloud.Common.Diagnostics;
    using AR.Cloud.Common.Security;
    using AR.Cloud.Common.Utility;

    using Microsoft.IdentityModel.Claims;
    using Microsoft.WindowsAzure.ServiceRuntime;
    using Microsoft.WindowsAzure.Storage.Table;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

    using Xunit;

    [Collection("Part005")]
    public class RoleTests
    {
        [Fact]
        public void StartupFailureIsRecordedWithItsTextAndRethrown()
        {
            var role = Azurite.NewName("Role");
            using (EnvironmentScope.Role(role, "Role_IN_0", "DiagnosticsConnectionString", Azurite.ConnectionString))
            {
                // The handler must rethrow the original exception rather than wrap it, since
                // Assert.Throws checks the exact type and the message is compared unchanged.
                var thrown = Assert.Throws<InvalidOperationException>(() => RoleStartupErrorHandler.Execute(() => throw new InvalidOperationException("start-up failed")));
                Assert.Equal("start-up failed", thrown.Message);
            }

            // The failure is read back from the RoleStartupErrors table with the role name as
            // partition key; Single() fails if no row, or more than one, was recorded for this
            // role.
            var row = Azurite.Account.CreateCloudTableClient().GetTableReference(RoleStartupErrors.TableName)
                .ExecuteQuery(new TableQuery<DynamicTableEntity>().Where(TableQuery.GenerateFilterCondition("PartitionKey", QueryComparisons.Equal, role)))
                .Single();
            Assert.Contains("start-up failed", row.Properties["ErrorText"].StringValue);
            Assert.Equal("Role_IN_0", row.Properties["RoleInstanceId"].StringValue);
        }

        [Fact]
        public void IisPoolsOfTheInstanceKeepRunningAndRecycleOnSchedule()
        {
            var folder = Azurite.NewFolder();
            var config = Path.Combine(folder, "applicationHost.config");
            // Two pools: Web, whose site name Web_IN_0_Web contains the instance id set below, and
            // Other, whose site doesn't, so the test can tell which pool was changed.
            File.WriteAllText(config, @"<configuration><system.applicationHost>
  <applicationPools><add name=""Web"" /><add name=""Other"" /></applicationPools>
  <sites>
    <site name=""Web_IN_0_Web""><application path=""/"" applicationPool=""Web"" /></site>
    <site name=""Other""><application path=""/"" applicationPool=""Other"" /></site>
  </sites>
</system.applicationHost></configuration>");
            var zones = Path.Combine(folder, "zoneinfo");
            Directory.CreateDirectory(zones);
            // The Sydney zone file is copied under the name AUS Eastern Standard Time into the
            // folder given as TZDIR, so the Windows zone id resolves from a zoneinfo file.
            File.Copy("/usr/share/zoneinfo/Australia/Sydney", Path.Combine(zones, "AUS Eastern Standard Time"));

            TimeSpan start;
            using (EnvironmentScope.Role("Web", "Web_IN_0", "IisRecycleTime", "02:00"))
            using (new EnvironmentScope("IIS_APPLICATIONHOST_CONFIG", config, "TZDIR", zones))
            {
                // With arguments 8 and 1, the assertions below expect three schedule entries (one
                // every 8 hours of a 24-hour day), one of them within the hour after the
                // configured 02:00 in UTC.
                CloudServicesConfigurator.ConfigureIis(8, 1);
                // Converted inside the scope so ToUtc sees the same TZDIR as the configurator did.
                start = TimeSpan.FromHours(2).ToUtc();
            }

            var host = XDocument.Load(config);
            var pools = host.Descendants("applicationPools").Elements("add").ToDictionary(p => (string)p.Attribute("name"));
            Assert.Equal("AlwaysRunning", (string)pools["Web"].Attribute("startMode"));
            Assert.Equal("00:00:00", (string)pools["Web"].Element("processModel").Attribute("idleTimeout"));
            Assert.Equal("Time, Schedule, Memory, PrivateMemory", (string)pools["Web"].Element("recycling").Attribute("logEventOnRecycle"));
            var times = pools["Web"].Descendants("schedule").Elements("add").Select(a => TimeSpan.Parse((string)a.Attribute("value"))).ToList();
            Assert.Equal(3, times.Count);
            Assert.Contains(times, t => t >= start && t < start + TimeSpan.FromHours(1));
            // First() is the Web_IN_0_Web site, the first site in the file.
            Assert.Equal("true", (string)host.Descendants("site").First().Element("application").Attribute("serviceAutoStartEnabled"));
            // The Other pool is left untouched and gets no startMode.
            Assert.Null(pools["Other"].Attribute("startMode"));
        }

        [Fact]
        public void RecycleTimesRepeatEverySoManyHoursWithinTheDay()
        {
            // Worked case: from 20:17:05 with an 8-hour step, 04:17:05 (wrapped past midnight) and
            // 12:17:05 come before 20:17:05, so the result is ordered within the day, not from the
            // given start.
            Assert.Equal(
                new[] { new TimeSpan(4, 17, 5), new TimeSpan(12, 17, 5), new TimeSpan(20, 17, 5) },
                CloudServicesConfigurator.GetStartTimes(new TimeSpan(20, 17, 5), 8));
        }

        [Theory]
        [InlineData(typeof(BrivodexServicesAzureTraceListenerLogWriter))]
        [InlineData(typeof(CollaborationAzureTraceListenerLogWriter))]
        [InlineData(typeof(CompanyFileStsAzureTraceListenerLogWriter))]
        public void LogLinesStartWithTheClaimsOfTheCurrentUser(Type writerType)
        {
            // Each writer type is built by reflection with the single argument "Brivodex", so all
            // three need such a constructor and must derive from TraceListenerLogWriter for the
            // cast.
            var writer = (TraceListenerLogWriter)Activator.CreateInstance(writerType, "Brivodex");
            var principal = Thread.CurrentPrincipal;
            // The principal carries two company-file claims and no data file guid claim; the saved
            // principal is put back in finally so later code on this thread doesn't see it.
            Thread.CurrentPrincipal = new GenericPrincipal(new ClaimsIdentity(new[]
            {
                new Claim(CompanyFileClaimTypes.CompanyFileId, "cf-1"),
                new Claim(CompanyFileClaimTypes.UserAuthenticationId, "user-1")
            }, "test"), null);
            try
            {
                // The expected line starts with the assembly version of
                // AzureTraceListenerLogWriter, then UserId and CompanyFileId from the claims, the
                // fallback text for the missing data file guid claim, and finally the formatted
                // message.
                Assert.Contains(": " + typeof(AzureTraceListenerLogWriter).Assembly.GetName().Version + ",UserId=user-1,CompanyFileId=cf-1,DataFileGuid=no company data file guid claim,claims " + writerType.Name,
                    Capture(() => writer.Log(LogLevel.Warning, CultureInfo.InvariantCulture, "claims {0}", writerType.Name)));
            }
            finally
            {
                Thread.CurrentPrincipal = principal;
            }
        }

        [Theory]
        [InlineData("Error", LogLevel.Warning, false)]
        [InlineData("Debug", LogLevel.Debug, true)]
        public void InARoleTheConfiguredLevelChoosesWhatIsWritten(string configured, LogLevel level, bool written)
        {
            var marker = Azurite.NewName("level");
            using (EnvironmentScope.Role("Web", "Web_IN_0", "DiagnosticsLogLevel", configured))
            {
                var writer = new AzureTraceListenerLogWriter("Brivodex");
                // The writer is built inside the scope, where DiagnosticsLogLevel is set: a
                // configured Error suppresses a Warning, while Debug lets a Debug message through.
                Assert.Equal(written, Capture(() => writer.Log(level, marker)).Contains(marker));
            }
        }

        [Theory]
        [InlineData("DiagnosticsLogLevel", true)]
        [InlineData("WindowsEventLogDataSources", false)]
        public void OnlyAChangedLogLevelSettingIsALoggingChange(string setting, bool isLoggingChange)
        {
            // A single setting change is enough; DiagnosticsLogLevel counts as a logging change,
            // and WindowsEventLogDataSources does not.
            var changes = new ReadOnlyCollection<RoleEnvironmentChange>(new RoleEnvironmentChange[] { new RoleEnvironmentConfigurationSettingChange(setting) });
            Assert.Equal(isLoggingChange, CloudDiagnosticsHelper.IsLoggingChange(changes));
        }

        /// <summary>
        /// Runs log with an extra listener on the global Trace.Listeners and returns its text; the
        /// listener is removed in finally even if log throws, so it can't collect output from later
        /// tests.
        /// </summary>
        private static string Capture(Action log)
        {
            var text = new StringWriter();
            var listener = new TextWriterTraceListener(text);
            Trace.Listeners.Add(listener);
            try
            {
                log();
                // Flushed before reading so nothing written stays held in the listener.
                listener.Flush();
                return text.ToString();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
        }
    }
}
