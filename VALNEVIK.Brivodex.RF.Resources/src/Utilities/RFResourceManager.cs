/*
 * A ResourceManager for a region-specific resource set that falls back to the neutral RFStrings
 * resources of the same assembly when a key has no entry. Only the single-argument GetString has
 * this fallback.
 */
using System.Reflection;
using System.Resources;

namespace VALNEVIK.Brivodex.RF.Resources.Utilities
{
    public class RFResourceManager : ResourceManager
    {
        private ResourceManager DefaultResxMgr;

        public RFResourceManager(string baseName, Assembly assembly)
            : base(baseName, assembly)
        {
            LoadDefaultResxMgr();
        }

        private void LoadDefaultResxMgr()
        {
            DefaultResxMgr = new ResourceManager("VALNEVIK.Brivodex.RF.Resources.Languages.RFStrings", GetType().Assembly);
        }

        public override string GetString(string name)
        {
            string val = base.GetString(name);
            if (val == null && DefaultResxMgr != null)
            {
                val = DefaultResxMgr.GetString(name);
            }
            return val;
        }
    }
}
