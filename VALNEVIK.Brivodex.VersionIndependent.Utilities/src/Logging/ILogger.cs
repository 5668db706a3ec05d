namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging
{
    using System;

    /// <summary>
    /// Writes the messages of one class. A format with no arguments is written as it is.
    /// </summary>
    public interface ILogger
    {
        void Log(LogLevel level, string format, params object[] args);

        void Debug(string format, params object[] args);

        void Information(string format, params object[] args);

        void Warning(string format, params object[] args);

        void Error(string format, params object[] args);

        void WarningException(Exception ex);

        void WarningException(string message, Exception ex);

        void ErrorException(Exception ex);

        void ErrorException(string message, Exception ex);
    }
}
