namespace VALNEVIK.Brivodex.API.Forms
{
    /// <summary>
    /// A XAML (ARL) template with the folders it is listed under.
    /// </summary>
    public interface IArlTemplateDetails : ITemplateDetails
    {
        string Category { get; }

        string SubCategory { get; }
    }
}
