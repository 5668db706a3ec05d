/*
 * Turns each call into one line of text and hands it to the writer that LogManager shares. Every
 * level method and every exception method funnels into Log, which formats the text and adds the
 * class-name prefix.
 */
namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Logger of one named class; hands each message, prefixed with the class name, to the log
    /// writer of <see cref="LogManager"/>.
    /// </summary>
    public class Logger : ILogger
    {
        private readonly string _name;

        public Logger(string name)
        {
            _name = name;
        }

        public void Log(LogLevel level, string format, params object[] args)
        {
            // With no arguments the format is not parsed, so braces in it stay literal. With
            // arguments it is formatted in invariant culture, so 1.5 is written as "1.5" on any
            // machine.
            var message = args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
            LogManager.Writer.Log(level, _name == null ? message : _name + ": " + message);
        }

        public void Debug(string format, params object[] args)
        {
            Log(LogLevel.Debug, format, args);
        }

        public void Information(string format, params object[] args)
        {
            Log(LogLevel.Information, format, args);
        }

        public void Warning(string format, params object[] args)
        {
            Log(LogLevel.Warning, format, args);
        }

        public void Error(string format, params object[] args)
        {
            Log(LogLevel.Error, format, args);
        }

        public void WarningException(Exception ex)
        {
            WarningException(null, ex);
        }

        public void WarningException(string message, Exception ex)
        {
            // The joined text is passed as the argument to "{0}", so braces in the message or the
            // stack trace are never read as format items.
            Log(LogLevel.Warning, "{0}", Join(message, ex));
        }

        public void ErrorException(Exception ex)
        {
            ErrorException(null, ex);
        }

        public void ErrorException(string message, Exception ex)
        {
            Log(LogLevel.Error, "{0}", Join(message, ex));
        }

        private static string Join(string message, Exception ex)
        {
            // With no message, only the exception text is written. With no exception, only the
            // message is written. With both, the message comes first, then a new line, then the
            // exception's ToString.
            return message == null ? Convert.ToString(ex) : ex == null ? message : message + Environment.NewLine + ex;
        }
    }
}
