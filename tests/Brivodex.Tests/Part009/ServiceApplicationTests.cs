/*
 * Drives ServiceApplication.Run in two ways. The theory feeds incomplete setup commands to a
 * ServiceCommandProcessor over ServiceInstallerStandIn and Win32ServiceManagementStandIn. It
 * checks the exit code and the logged message and usage text, and that nothing was registered. The
 * fact starts Brivodex.ServiceHost.exe under mono-service and waits for the start line and a
 * SIGTERM handler, then sends kill and expects the stop line.
 */
namespace Brivodex.Tests.Part009
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Brivodex.ServiceHost;

    using ServiceControlManager;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication;

    using Xunit;

    public class ServiceApplicationTests
    {
        [Theory]
        [InlineData("--name=Svc", "At least one Operation must be specified.")]
        [InlineData("--install --name=Svc --description=D --port=1 --account=User", "A Username for the service was not specified.")]
        [InlineData("--install --start-service", "Could not parse command line arguments")]
        public void RejectsIncompleteSetupCommandsWithUsage(string commandLine, string message)
        {
            // Maps each service type to its installer type; only the installer types (Values) go
            // to the processor.
            var serviceTypes = new Dictionary<Type, Type> { [typeof(HostService)] = typeof(HostServiceInstaller) };
            var controlManager = new Win32ServiceManagementStandIn(Path.GetTempFileName());
            var processor = new ServiceCommandProcessor(serviceTypes.Values, null, new ServiceInstallerStandIn(controlManager), controlManager);

            using (var log = new LogCapture())
            {
                Assert.Equal(2, new ServiceApplication(serviceTypes, processor: processor).Run(commandLine.Split(' ')));
                Assert.Contains(message, log.Text);
                Assert.Contains("Usage: Operation [Options]", log.Text);
            }

            // A rejected command must leave the control manager's service list empty.
            Assert.Empty(controlManager.Services);
        }

        [Fact]
        public void RunsTheRegisteredServiceUnderMonoService()
        {
            var lockFile = Path.GetTempFileName();
            // GetTempFileName creates the file, so it is deleted to give mono-service a free
            // lock-file path, which it fills with the service's pid.
            File.Delete(lockFile);
            var host = new ProcessStartInfo("mono-service", $"--no-daemon -l:{lockFile} Brivodex.ServiceHost.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };

            using (var process = Process.Start(host))
            {
                try
                {
                    // ReadUntil blocks on the redirected output, so it runs on a task the test can
                    // abandon after 30 seconds.
                    var started = Task.Run(() => ReadUntil(process.StandardOutput, "started"));
                    Assert.True(started.Wait(30000), "the service did not start");
                    Assert.Contains("BrivodexHost started", started.Result);
                    var pid = File.ReadAllText(lockFile).Trim();
                    // Polls the process status for up to 30 seconds before any signal is sent.
                    Assert.True(SpinWait.SpinUntil(() => CatchesSigterm(pid), 30000), "mono-service does not catch SIGTERM");
                    // kill with no signal option sends SIGTERM.
                    Process.Start("kill", pid).WaitForExit();
                    Assert.True(process.WaitForExit(30000), "the service did not stop");
                    Assert.Contains("BrivodexHost stopped", process.StandardOutput.ReadToEnd());
                }
                finally
                {
                    // Keeps a failed assertion from leaving the service process running.
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
            }
        }

        /// <summary>
        /// mono-service handles SIGTERM only from a moment after the service has started: until then the signal
        /// would end the process without stopping the service.
        /// </summary>
        private static bool CatchesSigterm(string pid)
        {
            // SigCgt in /proc/<pid>/status is a hex mask of caught signals, where bit n-1 stands
            // for signal n. SIGTERM is 15, hence bit 14. Substring(7) drops the seven characters
            // of "SigCgt:".
            var caught = File.ReadAllLines("/proc/" + pid + "/status").First(l => l.StartsWith("SigCgt:")).Substring(7).Trim();
            return (Convert.ToUInt64(caught, 16) & (1UL << 14)) != 0;
        }

        private static string ReadUntil(StreamReader output, string text)
        {
            string line;
            // Returns the first line containing the text, or null if the output ends first.
            while ((line = output.ReadLine()) != null && !line.Contains(text))
            {
            }

            return line;
        }
    }
}
