/*
 * Two registration states: not registered or registered, in that order.
 */
namespace VALNEVIK.Brivodex.API.MSuper
{
    public enum LiveSuperServiceRegisterStatus
    {
        NotRegistered,
        Registered
    }
}
