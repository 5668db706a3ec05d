/*
 * Contract for building form data from a company file. The caller initializes it with a company
 * file, lists template definitions for a category and subcategory, and for a chosen definition
 * gets its custom form, its data keyed by FormDataParams, and a workspace view model.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.RF.API.Core.ViewModels;
using VALNEVIK.Brivodex.RF.API.FormTemplates;
using VALNEVIK.Brivodex.RF.API.FormTemplates.WorkspaceViewModel;

namespace VALNEVIK.Brivodex.Forms.DataFactory
{
    public interface IFormDataModelFactoryHelper
    {
        /// <summary>
        /// Binds the company file used by later calls; the shown implementation throws
        /// ArgumentNullException on null.
        /// </summary>
        void Initialize(ICompanyFile companyFile);
        ICustomForm GetCustomForm(FormTemplateDefinition formDefinition);
        IDictionary<FormDataParams, object> GetFormData(FormTemplateDefinition formDefinition, IEnumerable<FormPrintingParams> invoicesParams);
        IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(FormCategories category, FormSubCategories formSubcategory);
        /// <summary>
        /// formModel has the same key and value shape as an entry of the dictionary GetFormData
        /// returns.
        /// </summary>
        IFormWorkspaceViewModel GetFormWorkspaceViewModel(FormTemplateDefinition formDefinition, ICustomForm customForm, KeyValuePair<FormDataParams, object> formModel);
    }
}
