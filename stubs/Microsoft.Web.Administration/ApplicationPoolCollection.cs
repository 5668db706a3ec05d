// Stand-in for Microsoft.Web.Administration.ApplicationPoolCollection: the application pools, by name.
namespace Microsoft.Web.Administration
{
    using System.Linq;
    using System.Xml.Linq;

    public class ApplicationPoolCollection : ConfigurationElementCollection
    {
        internal ApplicationPoolCollection(XElement element)
            : base(element)
        {
        }

        public new ApplicationPool this[string name]
        {
            get
            {
                var pool = Element.Elements("add").FirstOrDefault(e => (string)e.Attribute("name") == name);
                return pool == null ? null : new ApplicationPool(pool);
            }
        }
    }
}
