// Stand-in for Microsoft.Web.Administration.Application: an application of an IIS site.
namespace Microsoft.Web.Administration
{
    using System.Xml.Linq;

    public class Application : ConfigurationElement
    {
        internal Application(XElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Read-only here; the real property also sets.
        /// </summary>
        public string ApplicationPoolName
        {
            get { return (string)GetAttributeValue("applicationPool"); }
        }

        public string Path
        {
            get { return (string)GetAttributeValue("path"); }
        }
    }
}
