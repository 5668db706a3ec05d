/*
 * Exposes the tier mode that a service context runs in.
 */
namespace VALNEVIK.Brivodex.Utilities.ServiceContext
{
    public interface IServiceContext
    {
        TierMode Mode { get; }
    }
}
