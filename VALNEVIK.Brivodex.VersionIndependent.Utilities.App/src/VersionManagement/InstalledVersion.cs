using System;

namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.VersionManagement
{
    /// <summary>
    /// A detected release and the full path of its executable.
    /// </summary>
    public class InstalledVersion
    {
        public Version Version{ get; set; }
        public string ApplicationPath{ get; set; }
    }
}
