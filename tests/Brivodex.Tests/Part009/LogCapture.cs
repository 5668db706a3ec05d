/*
 * A trace listener that adds itself to Trace.Listeners when built and removes itself when
 * disposed. Tests wrap it in a using block around the code under test, then assert on Text, the
 * collected output of every Write and WriteLine.
 */
namespace Brivodex.Tests.Part009
{
    using System;
    using System.Diagnostics;
    using System.Text;

    /// <summary>
    /// Collects what the product's loggers write (through the trace listeners) while it is open.
    /// </summary>
    public sealed class LogCapture : TraceListener
    {
        private readonly StringBuilder _text = new StringBuilder();

        public LogCapture()
        {
            // Trace.Listeners is shared by the whole process, so adding and removing are locked on
            // it.
            lock (Trace.Listeners)
            {
                Trace.Listeners.Add(this);
            }
        }

        public string Text
        {
            // Writes can come from other threads, so reading takes the same lock as appending.
            get { lock (_text) { return _text.ToString(); } }
        }

        public override void Write(string message)
        {
            lock (_text) { _text.Append(message); }
        }

        public override void WriteLine(string message)
        {
            Write(message + Environment.NewLine);
        }

        protected override void Dispose(bool disposing)
        {
            lock (Trace.Listeners)
            {
                Trace.Listeners.Remove(this);
            }

            base.Dispose(disposing);
        }
    }
}
