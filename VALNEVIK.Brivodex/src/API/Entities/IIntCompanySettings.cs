namespace VALNEVIK.Brivodex.API.Entities
{
    public interface IIntCompanySettings : ICompanySettings
    {
    }
}
