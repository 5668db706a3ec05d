namespace VALNEVIK.Brivodex.RF.API.Core.ViewModels
{
    /// <summary>
    /// The parameters for printing one record on a form.
    /// </summary>
    public class FormPrintingParams : FormDataParams
    {
        public FormPrintingParams(int recordId)
            : base(recordId)
        {
        }

        public int NoOfCopies { get; set; }
    }
}
