// Stand-in for the report and form engine's workspace helper: each record's data is the company read through the
// context, and its view model prints the template and the record; the engine's data models and layouts were not
// shipped.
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
            return new CustomForm();
        }

        /// <summary>
        /// One entry per record, keyed by the record's parameters, in the order given; the value is the company.
        /// </summary>
        public static IDictionary<FormDataParams, object> GetFormData(IRFServiceContext context, FormTemplateDefinition formDefinition, IEnumerable<FormPrintingParams> formParams)
        {
            var formData = new Dictionary<FormDataParams, object>();
            foreach (FormPrintingParams recordParams in formParams)
            {
                formData.Add(recordParams, context.CompanyInfo);
            }
            return formData;
        }

        public static IFormWorkspaceViewModel GetFormWorkspaceViewModel(FormTemplateDefinition formDefinition, FormDataParams formParams, object formModel, ICustomForm customForm, IRFServiceContext context)
        {
            return new FormWorkspaceViewModel(formDefinition, formParams);
        }
    }
}
