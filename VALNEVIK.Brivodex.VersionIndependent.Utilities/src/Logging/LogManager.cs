namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging
{
    using System;
    using System.Configuration;
    using System.Diagnostics;

    /// <summary>
    /// Hands out loggers. Every logger writes through one log writer: the type named by the app
    /// setting "LogWriterType" (built with the source name of "LogSourceName"), else a
    /// <see cref="TraceListenerLogWriter"/>.
    /// </summary>
    public static class LogManager
    {
        private static readonly Lazy<TraceListenerLogWriter> LazyWriter = new Lazy<TraceListenerLogWriter>(CreateWriter);

        internal static TraceListenerLogWriter Writer => LazyWriter.Value;

        /// <summary>
        /// A logger with no class name.
        /// </summary>
        public static ILogger Logger { get; } = new Logger(null);

        /// <summary>
        /// A logger named after the class that calls this method.
        /// </summary>
        public static ILogger GetCurrentClassLogger()
        {
            return new Logger(new StackFrame(1, false).GetMethod()?.DeclaringType?.FullName);
        }

        /// <summary>
        /// A logger named after the given type, or after the calling class when it is null.
        /// </summary>
        public static ILogger GetCurrentClassLogger(Type type)
        {
            return new Logger((type ?? new StackFrame(1, false).GetMethod()?.DeclaringType)?.FullName);
        }

        private static TraceListenerLogWriter CreateWriter()
        {
            var sourceName = ConfigurationManager.AppSettings["LogSourceName"] ?? "Brivodex";
            var typeName = ConfigurationManager.AppSettings["LogWriterType"];
            return string.IsNullOrEmpty(typeName)
                ? new TraceListenerLogWriter(sourceName)
                : (TraceListenerLogWriter)Activator.CreateInstance(Type.GetType(typeName, true), sourceName);
        }
    }
}
