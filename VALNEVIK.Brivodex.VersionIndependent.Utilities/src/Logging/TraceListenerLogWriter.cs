/*
 * Turns log calls into trace events for every listener in Trace.Listeners, each tagged with one
 * source name. Both Log overloads end in Write. Write checks IsEnabledImpl, maps the level to a
 * TraceEventType and lets each listener's filter decide whether to take the event.
 */
namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging
{
    using System;
    using System.Diagnostics;
    using System.Globalization;

    /// <summary>
    /// Log writer that hands each message to the trace listeners (Trace.Listeners, set in the
    /// system.diagnostics section of the app's config) under its source name.
    /// </summary>
    public class TraceListenerLogWriter
    {
        private readonly string _sourceName;

        public TraceListenerLogWriter(string sourceName)
        {
            _sourceName = sourceName;
        }

        /// <summary>
        /// Subclasses override this to drop levels; by default only None is dropped.
        /// </summary>
        protected virtual bool IsEnabledImpl(LogLevel level)
        {
            return level != LogLevel.None;
        }

        public virtual void Log(LogLevel level, IFormatProvider formatProvider, string format, params object[] parameters)
        {
            Write(level, parameters == null || parameters.Length == 0 ? format : string.Format(formatProvider ?? CultureInfo.InvariantCulture, format, parameters));
        }

        public virtual void Log(LogLevel level, string message)
        {
            Write(level, message);
        }

        private void Write(LogLevel level, string message)
        {
            if (!IsEnabledImpl(level))
            {
                return;
            }

            // Debug, and any level not named here, becomes Verbose.
            var eventType = level == LogLevel.Error ? TraceEventType.Error
                : level == LogLevel.Warning ? TraceEventType.Warning
                : level == LogLevel.Information ? TraceEventType.Information
                : TraceEventType.Verbose;
            // One cache serves the filter check and the event for every listener, so all of them
            // share the same event data.
            var cache = new TraceEventCache();
            lock (Trace.Listeners)
            {
                foreach (TraceListener listener in Trace.Listeners)
                {
                    // A listener without a filter receives every event; the event id is always 0.
                    if (listener.Filter == null || listener.Filter.ShouldTrace(cache, _sourceName, eventType, 0, message, null, null, null))
                    {
                        listener.TraceEvent(cache, _sourceName, eventType, 0, message);
                        // Flushes after each event only when Trace.AutoFlush is on.
                        if (Trace.AutoFlush)
                        {
                            listener.Flush();
                        }
                    }
                }
            }
        }
    }
}
