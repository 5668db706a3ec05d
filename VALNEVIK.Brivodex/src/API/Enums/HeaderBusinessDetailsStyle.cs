namespace VALNEVIK.Brivodex.API.Enums
{
    /// <summary>
    /// How a form header shows the business: its logo alone, or a header image in place of the details.
    /// </summary>
    public enum HeaderBusinessDetailsStyle
    {
        LogoOnly,
        ImageOnly
    }
}
