/*
 * A version string paired with its AU and NZ product GUIDs.
 */
namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.VersionManagement
{
    public class BrivodexVersionInfo
    {
        public string VersionNo;
        public string AuProductGuid;
        public string NzProductGuid;
    }


}
