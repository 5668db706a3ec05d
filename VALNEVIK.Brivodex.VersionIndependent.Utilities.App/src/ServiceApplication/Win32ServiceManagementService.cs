/*
 * Starts and stops installed Windows services by name through ServiceController, and sets their
 * recovery rules through a cmd.exe command line. Each public operation first checks the name and
 * whether the service is installed, and logs and returns quietly when it is not. Start and stop
 * then query the current status and return early if the service is already in, or moving to, the
 * target state. Otherwise they issue the command and wait up to the given number of seconds.
 * TryServiceOperation returns any failure through an out exception instead of throwing, and the
 * public methods rethrow it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;

using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    public class Win32ServiceManagementService : IWin32ServiceManagementService
    {
        private readonly ILogger _logger;

        public Win32ServiceManagementService(ILogger logger = null)
        {
            _logger = logger ?? LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// timeoutTolerance is in seconds, converted with TimeSpan.FromSeconds; the default of 300
        /// allows five minutes for the start wait.
        /// </summary>
        public void StartWin32Service(string name, double timeoutTolerance = 300)
        {
            _logger.Debug("Win32ServiceManagementService.StartWin32Service({0}, {1})", name, timeoutTolerance.ToString());

            ValidateServiceName(name);

            if (!IsServiceInstalled(name))
            {
                _logger.Information("Cannot start Service '{0}' as it is not installed.", name);
                return;
            }

            // Check current status and return if it is either started or in the process of starting.
            Exception exception;
            // A placeholder only: QueryStatus overwrites it with the actual state, and mismatch
            // checking is off, so any state counts as success.
            var status = ServiceControllerStatus.Running;
            var success = TryServiceOperation(name, ServiceOperationType.QueryStatus, ref status, TimeSpan.FromSeconds(timeoutTolerance), out exception, false, true);
            if (!success)
            {
                throw exception;
            }

            // Only StartPending and Running end here; Stopped, Paused and every other state go on
            // to the start attempt.
            if (status == ServiceControllerStatus.StartPending
                || status == ServiceControllerStatus.Running)
            {
                return;
            }

            // Try to start the service.
            status = ServiceControllerStatus.Running;
            // status now holds the desired Running state, so TryServiceOperation waits for Running
            // and reports an error if the service ends in any other state.
            success = TryServiceOperation(name, ServiceOperationType.Start, ref status, TimeSpan.FromSeconds(timeoutTolerance), out exception, false, false);
            if (!success)
            {
                throw exception;
            }            
        }

        public void StopWin32Service(string name, double timeoutTolerance = 300)
        {
            _logger.Debug("Win32ServiceManagementService.StopWin32Service({0}, {1})", name, timeoutTolerance.ToString());

            ValidateServiceName(name);

            if (!IsServiceInstalled(name))
            {
                _logger.Information("Cannot stop Service '{0}' as it is not installed.", name);
                return;
            }

            // Check current status and return if it is either stopped or in the process of stopping.
            Exception exception;
            var status = ServiceControllerStatus.Running;
            var success = TryServiceOperation(name, ServiceOperationType.QueryStatus, ref status, TimeSpan.FromSeconds(timeoutTolerance), out exception, false, true);
            if (!success)
            {
                throw exception;
            }

            // Only StopPending and Stopped end here; every other state, including StartPending,
            // goes on to the stop attempt.
            if (status == ServiceControllerStatus.StopPending
                || status == ServiceControllerStatus.Stopped)
            {
                return;
            }

            // Try to stop the service.            
            status = ServiceControllerStatus.Stopped;
            // Waits for Stopped up to the timeout; any other final state is reported through
            // exception.
            success = TryServiceOperation(name, ServiceOperationType.Stop, ref status, TimeSpan.FromSeconds(timeoutTolerance), out exception, false, false);
            if (!success)
            {
                throw exception;
            }
        }

        /// <summary>
        /// rules is a format string in which {0} becomes the service name, and the result is passed
        /// as the arguments to cmd.exe. It is checked for null or whitespace only after the
        /// installed check, so empty rules for a missing service are logged, not thrown.
        /// </summary>
        public void SetRecoveryRules(string name, string rules)
        {
            _logger.Debug("Win32ServiceManagementService.SetRecoveryRules({0}, {1})", name, rules);

            ValidateServiceName(name);

            if (!IsServiceInstalled(name))
            {
                _logger.Information("Cannot set Recovery rules for Service '{0}' as it is not installed.", name);
                return;
            }
            ExceptionManager.ThrowOnNullOrWhitespace(rules, "Service Command was not specified");

            // Try to set recovery rules            
            RunScCommand(name, rules);
        }

        public bool IsServiceInstalled(string name)
        {
            _logger.Debug("Win32ServiceManagementService.IsServiceInstalled({0})", name);

            ValidateServiceName(name);

            // Equals here is ordinal and case-sensitive, so 'myservice' does not match an
            // installed 'MyService'; display names are not compared.
            return ServiceController.GetServices().Any(s => s.ServiceName.Equals(name));
        }


        private static void ValidateServiceName(string name)
        {
            ExceptionManager.ThrowOnNullOrWhitespace(name, "Service Name was not specified");
        }

        /// <summary>
        /// status works both ways: on entry it is the desired state, and on exit it is the state
        /// read after waiting.
        /// </summary>
        private static bool TryServiceOperation(string serviceName, ServiceOperationType opType, ref ServiceControllerStatus status, TimeSpan timeout, out Exception e, bool ignoreInvalidOperation = false, bool ignoreMismatchedStatus = false)
        {
            e = null;

            var desiredStatus = status;
            try
            {
                var sc = new ServiceController(serviceName);

                switch (opType)
                {
                    case ServiceOperationType.QueryStatus:
                        // Waiting for the status just read returns at once, so a query adds no
                        // real wait.
                        status = sc.Status;
                        break;

                    case ServiceOperationType.Start:
                        sc.Start();
                        break;

                    case ServiceOperationType.Stop:
                        sc.Stop();
                        break;

                }                

                // For Start and Stop this blocks until the desired state or the timeout; a timeout
                // throws System.ServiceProcess.TimeoutException, which is caught below.
                sc.WaitForStatus(status, timeout);
                status = sc.Status;
                // A status query passes ignoreMismatchedStatus, so only start and stop are judged
                // against the desired state.
                if (!ignoreMismatchedStatus
                    && status != desiredStatus)
                {
                    e = ExceptionManager.HandleException(string.Format("Incorrect status after '{0}' operation on Service '{1}': desired = '{2}', actual = '{3}'", opType, serviceName, desiredStatus, status), null);
                }
            }
            catch (InvalidOperationException opErr)
            {
                //An InvalidOperationException will be thrown if the service does not exist.
                if (!ignoreInvalidOperation)
                {
                    // When ignoreInvalidOperation is set, e stays null, so the method reports
                    // success and status keeps its last assigned value.
                    e = ExceptionManager.HandleException("Caught InvalidOperationException in TryServiceOperation()", opErr);
                }
            }
            catch (System.ServiceProcess.TimeoutException tErr)
            {
                e = ExceptionManager.HandleException("Caught TimeoutException in TryServiceOperation()", tErr);
            }
            catch (Exception ex)
            {
                e = ExceptionManager.HandleException("Caught Exception in TryServiceOperation()", ex);
            }

            // Success means no exception was recorded; e is null in that case.
            return e == null;
        }

        private static void RunScCommand(string name, string args)
        {
            // The formatted text goes to cmd.exe as is, and this call does not wait for cmd.exe to
            // exit.
            Win32Wrapper.LaunchExecutable(new ProcessStartInfo
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                FileName = "cmd.exe",
                Arguments = string.Format(args, name)
            });
        }
    }
}
