// Stand-in for the report and form engine's appendix composition contract (not shipped).
using System;
using VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix;
using VALNEVIK.Brivodex.API.Services.Forms;
using VALNEVIK.Brivodex.RF.API.FormTemplates;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Forms;

namespace VALNEVIK.Brivodex.RF.Data.Models.FormsDataModels.Composition
{
    public interface IFormAppendixPdfComposer
    {
        byte[] Compose(byte[] pdf, int recordId, string templateName, FormTemplateType appendixTemplateType,
            IFormAppendixDataService appendixDataService, IFormService formService, IDocumentConverter documentConverter, Guid entityUid);
    }
}
