namespace VALNEVIK.Brivodex.API.Forms
{
    /// <summary>
    /// The engine a template belongs to.
    /// </summary>
    public enum TemplateType
    {
        DevExpressTemplate,
        XamlTemplate
    }
}
