namespace VALNEVIK.Brivodex.API.Forms
{
    /// <summary>
    /// A sample form for previewing templates of one engine.
    /// </summary>
    public class SampleFormConfiguration
    {
        public TemplateType TemplateType { get; set; }
    }
}
