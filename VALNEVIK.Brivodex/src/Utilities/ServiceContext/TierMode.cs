/*
 * The three tier modes that an IServiceContext can report.
 */
namespace VALNEVIK.Brivodex.Utilities.ServiceContext
{
    public enum TierMode
    {
        Local,
        ServiceStack,
        CLOUD
    }
}
