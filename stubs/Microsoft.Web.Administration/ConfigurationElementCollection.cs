// Stand-in for Microsoft.Web.Administration.ConfigurationElementCollection: the "add" elements of a collection.
namespace Microsoft.Web.Administration
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public class ConfigurationElementCollection : ConfigurationElement, IEnumerable<ConfigurationElement>
    {
        internal ConfigurationElementCollection(XElement element)
            : base(element)
        {
        }

        public ConfigurationElement CreateElement(string elementTagName)
        {
            return new ConfigurationElement(new XElement(elementTagName));
        }

        public void Add(ConfigurationElement element)
        {
            Element.Add(element.Element);
        }

        public void Remove(ConfigurationElement element)
        {
            element.Element.Remove();
        }

        public void Clear()
        {
            Element.Elements("add").Remove();
        }

        public IEnumerator<ConfigurationElement> GetEnumerator()
        {
            return Element.Elements("add").Select(e => new ConfigurationElement(e)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
