namespace VALNEVIK.Brivodex.API.Entities
{
    public interface IIntCompanyPreferences : ICompanyPreferences
    {
    }
}
