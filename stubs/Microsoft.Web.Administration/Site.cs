// Stand-in for Microsoft.Web.Administration.Site: an IIS site and its applications.
namespace Microsoft.Web.Administration
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public class Site : ConfigurationElement
    {
        internal Site(XElement element)
            : base(element)
        {
        }

        public string Name
        {
            get { return (string)GetAttributeValue("name"); }
        }

        /// <summary>
        /// Unlike the real ApplicationCollection, this cannot add applications.
        /// </summary>
        public IEnumerable<Application> Applications
        {
            get { return Element.Elements("application").Select(e => new Application(e)); }
        }
    }
}
