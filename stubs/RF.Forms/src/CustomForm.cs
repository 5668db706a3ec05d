// Stand-in for the report and form engine's custom form: a company's layout of a template (none are stored).
using VALNEVIK.Brivodex.RF.API.FormTemplates;

namespace VALNEVIK.Brivodex.RF.Forms.Forms
{
    public class CustomForm : ICustomForm
    {
    }
}
