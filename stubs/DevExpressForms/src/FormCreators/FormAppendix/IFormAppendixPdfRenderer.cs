// Part of the DevExpress forms engine stand-in: renders one kind of form appendix.
using VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix;

namespace VALNEVIK.Brivodex.Forms.DevExpressForms.FormCreators.FormAppendix
{
    public interface IFormAppendixPdfRenderer
    {
        byte[] Render(IFormAppendixData appendixData);
    }
}
