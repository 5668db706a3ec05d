namespace VALNEVIK.Brivodex.RF.API.Core.ViewModels
{
    /// <summary>
    /// Names the record whose data a form shows.
    /// </summary>
    public class FormDataParams
    {
        public FormDataParams(int recordId)
        {
            RecordId = recordId;
        }

        public int RecordId { get; }
    }
}
