// Stand-in for the report and form engine's form data models: the record id and the company it belongs to.
using VALNEVIK.Brivodex.API.Entities;

namespace VALNEVIK.Brivodex.RF.Forms.Forms
{
    public class FormDataModel
    {
        public FormDataModel(int recordId, ICompany company)
        {
            RecordId = recordId;
            Company = company;
        }

        public int RecordId { get; }

        public ICompany Company { get; }
    }
}
