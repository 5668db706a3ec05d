namespace VALNEVIK.Brivodex.API.Entities
{
    public interface IIntCompanySettings : ICompanySettings
    {
        /// <summary>
        /// The company has not taken the XAML (ARL) forms: they are neither listed nor printed.
        /// </summary>
        bool ExcludeARLForms { get; }
    }
}
