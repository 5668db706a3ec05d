namespace VALNEVIK.Brivodex.API.Enums
{
    /// <summary>
    /// The logos a company keeps for its forms; stored by name.
    /// </summary>
    public enum CompanyImageType
    {
        HeaderLogo,
        ServiceHeaderLogo
    }
}
