// Stand-in for Microsoft.Web.Administration.ConfigurationElement: one element of IIS configuration, its attributes
// read and written by name.
namespace Microsoft.Web.Administration
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;

    public class ConfigurationElement
    {
        internal ConfigurationElement(XElement element)
        {
            Element = element;
        }

        internal XElement Element { get; }

        public object this[string attributeName]
        {
            set { Element.SetAttributeValue(attributeName, value is bool ? value.ToString().ToLowerInvariant() : Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Raw text or null here; the real method returns a schema-typed value or the schema
        /// default.
        /// </summary>
        public object GetAttributeValue(string attributeName)
        {
            return (string)Element.Attribute(attributeName);
        }

        internal XElement Child(string name)
        {
            var child = Element.Element(name);
            if (child == null)
            {
                Element.Add(child = new XElement(name));
            }

            return child;
        }
    }
}
