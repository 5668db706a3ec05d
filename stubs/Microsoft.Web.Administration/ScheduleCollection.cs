// Stand-in for Microsoft.Web.Administration.ScheduleCollection: the times of day an application pool recycles.
namespace Microsoft.Web.Administration
{
    using System;
    using System.Xml.Linq;

    public class ScheduleCollection : ConfigurationElementCollection
    {
        internal ScheduleCollection(XElement element)
            : base(element)
        {
        }

        public void Add(TimeSpan timeOfDay)
        {
            Element.Add(new XElement("add", new XAttribute("value", timeOfDay.ToString())));
        }
    }
}
