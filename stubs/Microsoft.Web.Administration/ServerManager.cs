// Stand-in for Microsoft.Web.Administration.ServerManager: reads the sites and application pools of an IIS
// applicationHost.config (the file named by IIS_APPLICATIONHOST_CONFIG, else IIS's own) and writes changes back.
namespace Microsoft.Web.Administration
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    public class ServerManager : IDisposable
    {
        private readonly string _path;
        private readonly XDocument _document;

        public ServerManager()
        {
            _path = Environment.GetEnvironmentVariable("IIS_APPLICATIONHOST_CONFIG")
                ?? Path.Combine(Environment.SystemDirectory, "inetsrv", "config", "applicationHost.config");
            _document = XDocument.Load(_path);
        }

        public IEnumerable<Site> Sites
        {
            get { return Host.Element("sites").Elements("site").Select(e => new Site(e)); }
        }

        public ApplicationPoolCollection ApplicationPools
        {
            get { return new ApplicationPoolCollection(Host.Element("applicationPools")); }
        }

        private XElement Host
        {
            get { return _document.Root.Element("system.applicationHost"); }
        }

        public void CommitChanges()
        {
            _document.Save(_path);
        }

        /// <summary>
        /// Empty in this stub, which holds only an XDocument; the real ServerManager releases its
        /// configuration objects here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
