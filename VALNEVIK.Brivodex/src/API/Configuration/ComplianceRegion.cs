namespace VALNEVIK.Brivodex.API.Configuration
{
    /// <summary>
    /// Wide stands for every region, as in a registration that serves all of them.
    /// </summary>
    public enum ComplianceRegion
    {
        None,
        Wide,
        Australia,
        NewZealand
    }
}
