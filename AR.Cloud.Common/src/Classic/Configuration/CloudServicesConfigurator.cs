/*
 * Prepares IIS on a cloud role instance so that the application pools behind the instance's sites
 * never shut down for idleness, recycle on a staggered schedule and start automatically.
 * ConfigureIis first checks the instance id, then ConfigureServicesAutoStart opens ServerManager,
 * edits every application of each matching site and its pool, and commits all edits in one call.
 * GetRandomTime picks a time of day inside a window that starts at the configured recycle time.
 * GetStartTimes repeats that time through the day at a fixed hour interval.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AR.Cloud.Common.Utility;
using VALNEVIK.Brivodex.Cloud.Configuration;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;
using Microsoft.Web.Administration;
using Microsoft.WindowsAzure.ServiceRuntime;

namespace AR.Cloud.Common.Classic.Configuration
{
    public class CloudServicesConfigurator
    {
        private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();

        public static void ConfigureIis(int everySoManyHours = 24, int windowInHours = 1)
        {
            // IsAzureEnvironment returns false when the instance id contains "deployment", so no
            // IIS changes are made in that case.
            if (IsAzureEnvironment())
            {
                ConfigureServicesAutoStart(RoleEnvironment.CurrentRoleInstance.Id, everySoManyHours, windowInHours);
            }
        }

        private static void ConfigureServicesAutoStart(string instanceId, int everySoManyHours, int windowInHours)
        {
            try
            {
                _logger.Information("ConfigureServicesAutoStart started for instance '{0}'", instanceId);
                using (var iis = new ServerManager())
                {
                    // Sites are matched by name prefix against the instance id, and applications
                    // from all matching sites are flattened into one sequence.
                    var apps = (from site in iis.Sites
                                where site.Name.StartsWith(instanceId)
                                from app in site.Applications
                                select app);

                    foreach (var app in apps)
                    {
                        //set idle timeout
                        var appPool = iis.ApplicationPools[app.ApplicationPoolName];
                        // A zero idle timeout stops IIS from shutting the pool down when no
                        // requests arrive.
                        appPool.ProcessModel.IdleTimeout = TimeSpan.Zero;
                        appPool.ProcessModel.ShutdownTimeLimit = TimeSpan.FromMinutes(30);
                        _logger.Information("Set IdleTimeout to 0 for appPool '{0}'", appPool.Name);

                        //set recycling time
                        appPool.Recycling.PeriodicRestart.Schedule.Clear();

                        // The schedule is cleared first so repeated runs replace entries instead
                        // of adding to them. GetRandomTime is called once per application, so each
                        // pool gets its own random offset within the window.
                        foreach (var time in GetStartTimes(GetRandomTime(windowInHours), everySoManyHours))
                        {
                            appPool.Recycling.PeriodicRestart.Schedule.Add(time);
                        }
                        
                        appPool.Recycling.LogEventOnRecycle =
                            RecyclingLogEventOnRecycle.Time |
                            RecyclingLogEventOnRecycle.Schedule |
                            RecyclingLogEventOnRecycle.Memory |
                            RecyclingLogEventOnRecycle.PrivateMemory;

                        //set auto start (set on the appPool and the application - for completeness)
                        appPool["startMode"] = "AlwaysRunning";
                        _logger.Information("Set startMode to AlwaysRunning for appPool '{0}'", appPool.Name);

                        app["serviceAutoStartEnabled"] = true;
                        _logger.Information("Set serviceAutoStartEnabled to true for app '{0}'", app.Path);

                        app["serviceAutoStartProvider"] = "Service";
                        _logger.Information("Set serviceAutoStartProvider to Service for app '{0}'", app.Path);
                    }

                    // Nothing is saved until this single commit, so an exception inside the loop
                    // leaves IIS unchanged.
                    iis.CommitChanges();
                }
                _logger.Information("ConfigureServicesAutoStart finished for instance '{0}'", instanceId);
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so ConfigureIis returns normally even
                // when configuration fails.
                _logger.ErrorException("ConfigureServicesAutoStart failed", e);
            }
        }

        private static TimeSpan GetRandomTime(int windowInHours)
        {
            var startTime = CloudConfiguration.Configuration.IisRecycleTime.ToUtc("AUS Eastern Standard Time"); // Use .ToUtc so this code will work independent of the VM timezone
            // The window ends windowInHours after the UTC start and is passed through
            // NormalizeTo24Hours; GetRandomTimeSpan receives the start and that end.
            return startTime.GetRandomTimeSpan(startTime.Add(TimeSpan.FromHours(windowInHours)).NormalizeTo24Hours());
        }

        private static bool IsAzureEnvironment()
        {
            return !RoleEnvironment.CurrentRoleInstance.Id.Contains("deployment");
        }

        public static IEnumerable<TimeSpan> GetStartTimes(TimeSpan randomSpan, int everySoManyHours)
        {
            // Keeps the hour offsets 0 to 23 that divide evenly by everySoManyHours and adds each
            // to the random time. For 02:17:45 and 8 hours, the offsets 0, 8 and 16 give 02:17:45,
            // 10:17:45 and 18:17:45. With 24 or more only one time is returned, and 0 throws
            // DivideByZeroException when the result is enumerated.
            return Enumerable.Range(0, 24)
                .Where(x => (x % everySoManyHours) == 0)
                .Select(i => new TimeSpan((randomSpan.Hours + i) % 24, randomSpan.Minutes, randomSpan.Seconds))
                .OrderBy(t => t);
        }
    }
}
