namespace VALNEVIK.Brivodex.ValidationFramework
{
    public enum ValidationCodes
    {
        ItemRequired,
        CompanyImageTooLarge
    }
}
