namespace VALNEVIK.Brivodex.Security
{
    /// <summary>
    /// The user a change is made by.
    /// </summary>
    public interface IUserIdentity
    {
    }
}
