/*
 * Registration states; NotRegistered is its single member.
 */
namespace VALNEVIK.Brivodex.Presentation.API
{
    public enum RegistrationStatus
    {
        NotRegistered
    }
}
