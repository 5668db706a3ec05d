// Stand-in for Microsoft.Web.Administration.ApplicationPool and its processModel and recycling sections.
namespace Microsoft.Web.Administration
{
    using System;
    using System.Xml.Linq;

    public class ApplicationPool : ConfigurationElement
    {
        internal ApplicationPool(XElement element)
            : base(element)
        {
        }

        public string Name
        {
            get { return (string)GetAttributeValue("name"); }
        }

        public ApplicationPoolProcessModel ProcessModel
        {
            get { return new ApplicationPoolProcessModel(Child("processModel")); }
        }

        public ApplicationPoolRecycling Recycling
        {
            get { return new ApplicationPoolRecycling(Child("recycling")); }
        }
    }

    public class ApplicationPoolProcessModel : ConfigurationElement
    {
        internal ApplicationPoolProcessModel(XElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Write-only here, as are ShutdownTimeLimit and LogEventOnRecycle; the real properties can
        /// also be read.
        /// </summary>
        public TimeSpan IdleTimeout
        {
            set { this["idleTimeout"] = value; }
        }

        public TimeSpan ShutdownTimeLimit
        {
            set { this["shutdownTimeLimit"] = value; }
        }
    }

    public class ApplicationPoolRecycling : ConfigurationElement
    {
        internal ApplicationPoolRecycling(XElement element)
            : base(element)
        {
        }

        public RecyclingLogEventOnRecycle LogEventOnRecycle
        {
            set { this["logEventOnRecycle"] = value; }
        }

        public ApplicationPoolPeriodicRestart PeriodicRestart
        {
            get { return new ApplicationPoolPeriodicRestart(Child("periodicRestart")); }
        }
    }

    public class ApplicationPoolPeriodicRestart : ConfigurationElement
    {
        internal ApplicationPoolPeriodicRestart(XElement element)
            : base(element)
        {
        }

        public ScheduleCollection Schedule
        {
            get { return new ScheduleCollection(Child("schedule")); }
        }
    }
}
