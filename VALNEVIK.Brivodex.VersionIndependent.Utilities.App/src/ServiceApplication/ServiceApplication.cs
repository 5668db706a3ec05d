/*
 * Runs one process either as a Windows service host or as its own setup tool. With an empty
 * argument array it hands the configured service types to an IServiceRunner and runs as a service.
 * With arguments it parses them into Parameters and validates them; any failure prints usage and
 * returns InvalidArguments, and success delegates to an ICommandProcessor that installs or
 * uninstalls. Results are ErrorLevel values cast to int for use as the exit code, and an
 * unexpected exception on the argument path is logged and mapped to ServiceError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ErrorManagement;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.CommandLineApplication;

namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    /// <summary>
    /// Application to install and remove Windows Services.
    /// The Application handles the Stopping and Starting of the services during the
    /// installation and removal process.
    /// </summary>
    [CommandLineApplication("Service Setup", "Installs a Service")]
    public class ServiceApplication : CommandLineApplication<Parameters>
    {
        private readonly ILogger _logger;
        private readonly IServiceRunner _serviceRunner;
        private readonly ICommandProcessor _processor;
        /// <summary>
        /// Keys are the service classes that BasicServiceRunner starts; values are the installer
        /// classes that ServiceCommandProcessor instantiates.
        /// </summary>
        private readonly IDictionary<Type, Type> _serviceTypes;

        /// <summary>
        /// A null map gives ArgumentException and an empty one gives ApplicationException, so later
        /// code can rely on at least one entry. The logger and runner fall back to defaults, and a
        /// null processor is replaced on each Run.
        /// </summary>
        public ServiceApplication(IDictionary<Type, Type> serviceTypes, ILogger logger = null, IServiceRunner serviceRunner = null, ICommandProcessor processor = null)
        {
            if (serviceTypes == null)
            {
                throw new ArgumentException("No Service Types specified", "serviceTypes");
            }

            if (serviceTypes.Count == 0)
            {
                throw new ApplicationException("No Service Types specified");
            }

            _logger = logger ?? LogManager.GetCurrentClassLogger();
            _processor = processor;
            _serviceTypes = serviceTypes;
            _serviceRunner = serviceRunner ?? new BasicServiceRunner(_logger);
        }

        /// <summary>
        /// A null array throws before the try block and is not caught, and neither is an exception
        /// from the runner. Otherwise the result is InvalidArguments for a parse or validation
        /// failure, the processor's ErrorLevel on success, and ServiceError for anything thrown.
        /// </summary>
        public override int Run(string[] args)
        {
            if (args == null)
            {
                throw new ArgumentException("No Arguments specified", "args");
            }

            // If no arguments we are booting up as an actual service.
            if (args.Length == 0)
            {
                return _serviceRunner.RunService(_serviceTypes);
            }

            try
            {
                var errorLevel = ErrorLevel.Success;

                _logger.Debug("ServiceApplication.Run({0})", string.Join(" ", args));

                Parameters parameters;
                // Parse errors come back as a returned exception rather than being thrown; both a
                // returned exception and a null result count as a parse failure.
                var ex = TryParseCommandLineArguments(args, out parameters);
                // Parsing Error
                if (ex != null || parameters == null)
                {
                    OutputError($"Could not parse command line arguments: {ExceptionManager.BuildExceptionMessage(ex)}");
                    errorLevel = ErrorLevel.InvalidArguments;
                }


                // Validation error
                ex = TryValidateArgs(parameters);
                // Validation runs even after a parse failure, so both messages can be output. With
                // null parameters, any exception inside the validator is returned here as well.
                if (ex != null)
                {
                    OutputError($"Could not Validate command line arguments: {ExceptionManager.BuildExceptionMessage(ex)}");
                    errorLevel = ErrorLevel.InvalidArguments;
                }

                if (errorLevel == ErrorLevel.InvalidArguments)
                {
                    Usage();
                    return (int)errorLevel;
                }

                // Without an injected processor, a ServiceCommandProcessor is built from the map's
                // values, which are the installer types.
                var processor = _processor ?? new ServiceCommandProcessor(_serviceTypes.Values, _logger);

                return (int)processor.ExecuteCommand(parameters);
            }
            catch (Exception ex)
            {
                _logger.ErrorException("ServiceApplication.Run.", ex);
                // ServiceError is the exit code for any unexpected failure.
                return (int)ErrorLevel.ServiceError;
            }
        }

        /// <summary>
        /// Builds the help text and writes it through the logger at Information level, not to the
        /// console. Arguments are grouped by their attribute's Group: the Operation group is titled
        /// 'Operations:' and any other group 'X Arguments :'. Each line reads 'descriptor :
        /// [Optional] description', followed by a parenthesised list. The list holds the enum names
        /// for enum-typed parameters, the default value when one is set, and the effective value
        /// for non-flag arguments.
        /// </summary>
        protected override void Usage(string customErrorMessage = null, int? errorCode = 0)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("{0} - {1}", Name, Description);
            sb.AppendLine();
            if (!string.IsNullOrEmpty(customErrorMessage))
            {
                sb.AppendFormat("{0}", customErrorMessage);
                sb.AppendLine();
            }
            sb.AppendFormat("Usage: Operation [Options]");
            sb.AppendLine();

            foreach (var argsByGroup in CommandLineArgumentAttributes.GroupBy(a => a.Group))
            {
                var groupTitle = argsByGroup.Key.Equals(Parameters.OperationGroup) ? "Operations:" : argsByGroup.Key + " Arguments :";
                sb.AppendLine("\t" + groupTitle);
                foreach (var argumentAttr in argsByGroup)
                {
                    var descr = (argumentAttr.IsOptional ? "[Optional] " : "") + argumentAttr.Description;

                    sb.AppendFormat("\t\t{0} : {1}", argumentAttr.ArgumentDescriptor, descr);
                    var opsDescr = new List<string>();
                    // For an argument typed as AccountType, the suffix reads 'Should be one of
                    // [LocalSystem, LocalService, NetworkService, User]'.
                    if (argumentAttr.ParamType != null && argumentAttr.ParamType.IsEnum)
                    {
                        opsDescr.Add(string.Format("Should be one of [{0}]", string.Join(", ", Enum.GetNames(argumentAttr.ParamType))));
                    }

                    if (argumentAttr.DefaultValue != null)
                    {
                        opsDescr.Add($"Has a default value of [{argumentAttr.DefaultValue}]");
                    }

                    if (!argumentAttr.IsFlag)
                    {
                        opsDescr.Add($"The effective value is [{GetValue(argumentAttr.Name)}]");
                    }

                    if (opsDescr.Count > 0)
                    {
                        sb.AppendFormat(" ({0})", string.Join(", ", opsDescr));
                    }
                    sb.AppendLine();
                }
                sb.AppendLine();
            }

            sb.AppendLine(" Ensure that there are no spaces except between arguments.");
            sb.AppendLine(" Quote values that embed a space.");
            sb.AppendLine(" Use '--arg=value' and not '--arg = value'.");
            sb.AppendLine("");
            _logger.Information(sb.ToString());
        }


        /// <summary>
        /// The path to where the actual Executing assembly is i.e: the assembly containing this class, located.
        /// </summary>
        private static string ExePath => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// Errors go to both the logger and standard output, while usage text goes only to the
        /// logger.
        /// </summary>
        private void OutputError(string msg)
        {
            _logger.Error(msg);
            Console.WriteLine(msg);
        }

        /// <summary>
        /// Checks the rules in order and returns the first failure as an exception, or null when
        /// all pass. Every exception is caught and returned, so nothing escapes to the caller.
        /// </summary>
        private Exception TryValidateArgs(Parameters parameters)
        {
            try
            {
                // Check to see if we were passed an Operation switch.
                if (!FindArgs(a => a.Group == Parameters.OperationGroup).Any() || (!parameters.OpInstall && !parameters.OpUninstall))
                {
                    // Fails when no argument belongs to the Operation group at all, or when
                    // neither install nor uninstall is set.
                    throw new CommandLineArgumentException("At least one Operation must be specified.");
                }

                if (parameters.OpInstall || parameters.OpUninstall)
                {
                    // At this point we have to have an arg for each service name
                    CommandLineArgumentException.ThrowOnNullOrWhitespace(parameters.ServiceName, "The service Name was not specified.");
                }

                // Install needs more than uninstall: a description, a port and, for the User
                // account type, a user name and a password.
                if (parameters.OpInstall)
                {
                    CommandLineArgumentException.ThrowOnNullOrWhitespace(parameters.ServiceDesc,
                        "The service Description was not specified.");
                    // A null PortNumber gives an empty string from ToString(), which makes an
                    // absent port fail here; a port of 8080 gives '8080'.
                    CommandLineArgumentException.ThrowOnNullOrWhitespace(parameters.PortNumber.ToString(),
                        "A firewall Port Number was not specified.");
                    if (parameters.Account == Parameters.AccountType.User)
                    {
                        CommandLineArgumentException.ThrowOnNullOrWhitespace(parameters.UserName,
                            "A Username for the service was not specified.");
                        if (parameters.OpInstall)
                        {
                            CommandLineArgumentException.ThrowOnNullOrWhitespace(parameters.Password,
                                "A Password for the service was not specified");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return ex;
            }
            return null;
        }
    }
}
