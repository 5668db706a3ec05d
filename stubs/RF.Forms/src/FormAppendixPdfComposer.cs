// Stand-in for the report and form engine's appendix composition: appends the record's appendix, rendered by the
// form service, to its form's PDF (pages joined by PdfPig).
using System;
using UglyToad.PdfPig.Writer;
using VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix;
using VALNEVIK.Brivodex.API.Services.Forms;
using VALNEVIK.Brivodex.RF.API.FormTemplates;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Forms;

namespace VALNEVIK.Brivodex.RF.Data.Models.FormsDataModels.Composition
{
    public class FormAppendixPdfComposer : IFormAppendixPdfComposer
    {
        /// <summary>
        /// The PDF comes back unchanged when nothing is recorded for the record.
        /// </summary>
        public byte[] Compose(byte[] pdf, int recordId, string templateName, FormTemplateType appendixTemplateType,
            IFormAppendixDataService appendixDataService, IFormService formService, IDocumentConverter documentConverter, Guid entityUid)
        {
            IFormAppendixData appendixData = appendixDataService.GetFormAppendixData(entityUid);
            if (appendixData == null)
            {
                return pdf;
            }
            byte[] appendixPdf = formService.CreateFormAppendixPdf((int)appendixTemplateType, appendixData);
            return PdfMerger.Merge(new[] { pdf, appendixPdf });
        }
    }
}
