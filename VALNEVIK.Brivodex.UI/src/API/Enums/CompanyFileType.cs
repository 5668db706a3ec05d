namespace VALNEVIK.Brivodex.UI.API.Enums
{
    public enum CompanyFileType
    {
        CompanyFile,
        DemoCompanyFile
    }
}
