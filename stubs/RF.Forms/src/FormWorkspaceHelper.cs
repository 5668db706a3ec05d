// Stand-in for the report and form engine's workspace helper: an invoice's record has its sale as data, any other
// record the company, both read through the context, and its view model prints the template and the record; the
// engine's other data models and its layouts were not shipped.
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Services.Accounting;
using VALNEVIK.Brivodex.RF.API.Core.Models;
using VALNEVIK.Brivodex.RF.API.Core.ViewModels;
using VALNEVIK.Brivodex.RF.API.FormTemplates;
using VALNEVIK.Brivodex.RF.API.FormTemplates.WorkspaceViewModel;

namespace VALNEVIK.Brivodex.RF.Forms.Forms
{
    public static class FormWorkspaceHelper
    {
        /// <summary>
        /// No company layouts are stored, so every template is printed in its own layout.
        /// </summary>
        public static ICustomForm GetCustomForm(IRFServiceContext context, FormTemplateDefinition formDefinition)
        {
            return new CustomForm();
        }

        /// <summary>
        /// One entry per record, keyed by the record's parameters, in the order given: an invoice's record has its
        /// sale, read by its id, any other record the company. A record the company file does not hold has no entry.
        /// </summary>
        public static IDictionary<FormDataParams, object> GetFormData(IRFServiceContext context, FormTemplateDefinition formDefinition, IEnumerable<FormPrintingParams> formParams)
        {
            var formData = new Dictionary<FormDataParams, object>();
            foreach (FormPrintingParams recordParams in formParams)
            {
                object formModel = formDefinition.TemplateInfo?.Category == FormCategories.Invoice
                    ? context.CreateService<ISaleEventService>().GetItemById(recordParams.RecordId)
                    : (object)context.CompanyInfo;
                if (formModel != null)
                {
                    formData.Add(recordParams, formModel);
                }
            }
            return formData;
        }

        public static IFormWorkspaceViewModel GetFormWorkspaceViewModel(FormTemplateDefinition formDefinition, FormDataParams formParams, object formModel, ICustomForm customForm, IRFServiceContext context)
        {
            return new FormWorkspaceViewModel(formDefinition, formParams);
        }
    }
}
