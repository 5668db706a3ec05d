/*
 * Two service states: unavailable or available, in that order.
 */
namespace VALNEVIK.Brivodex.API.MSuper
{
    public enum LiveSuperServiceAvailabilityStatus
    {
        Unavailable,
        Available
    }
}
