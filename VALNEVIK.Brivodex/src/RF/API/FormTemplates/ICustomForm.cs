namespace VALNEVIK.Brivodex.RF.API.FormTemplates
{
    /// <summary>
    /// A company's layout of a form template.
    /// </summary>
    public interface ICustomForm
    {
    }
}
