/*
 * Decides whether the typed wire path is used for a company file. Only online or cloud-mode files
 * qualify, and then only when the named app setting reads true.
 */
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared
{
    public static class TypedWireToggle
    {
        public static bool ShouldUseTypedWire(ICompanyFile companyFile, string useTypedWireAppSettingKey)
        {
            if (companyFile == null || !IsCloudOrNetworkFile(companyFile))
            {
                return false;
            }

            // A null or empty key means there is no setting to read, so the answer is false
            // without consulting configuration.
            if (string.IsNullOrEmpty(useTypedWireAppSettingKey))
            {
                return false;
            }

            return ConfigurationHelper.GetAppSettingStatic<bool>(useTypedWireAppSettingKey, false);
        }

        /// <summary>
        /// True when the file reports itself online, or when its service context exists and runs in
        /// TierMode.CLOUD; a null context counts as neither.
        /// </summary>
        private static bool IsCloudOrNetworkFile(ICompanyFile companyFile)
        {
            if (companyFile.IsOnlineFile)
            {
                return true;
            }

            var ctx = companyFile.ServiceContext;
            return ctx != null && ctx.Mode == TierMode.CLOUD;
        }
    }
}
