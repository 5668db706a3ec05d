// Stand-in for the report and form engine's workspace helper: it gathers a plain model per record and binds it
// to a plain view model; the engine's data models and layouts were not shipped.
using System.Collections.Generic;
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
            return new CustomForm(formDefinition);
        }

        /// <summary>
        /// One entry per record, keyed by the record's parameters, in the order given.
        /// </summary>
        public static IDictionary<FormDataParams, object> GetFormData(IRFServiceContext context, FormTemplateDefinition formDefinition, IEnumerable<FormPrintingParams> formParams)
        {
            var formData = new Dictionary<FormDataParams, object>();
            foreach (FormPrintingParams recordParams in formParams)
            {
                formData.Add(recordParams, new FormDataModel(recordParams.RecordId, context.CompanyInfo));
            }
            return formData;
        }

        public static IFormWorkspaceViewModel GetFormWorkspaceViewModel(FormTemplateDefinition formDefinition, FormDataParams formParams, object formModel, ICustomForm customForm, IRFServiceContext context)
        {
            return new FormWorkspaceViewModel(formDefinition, formParams, formModel, customForm);
        }
    }
}
