/*
 * Connects a company file to the form-template layer. Initialize builds a CompanyDataContext and
 * assigns the file's product profile to RFResourcesProductInfo.Current. Each query method then
 * passes that context to FormWorkspaceHelper or FormTemplateHelper. The constructor calls
 * Initialize, so the other methods always have a context. Calling Initialize again replaces both
 * the context and the product-info setting.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.RF.API.Core.Models;
using VALNEVIK.Brivodex.RF.API.Core.ViewModels;
using VALNEVIK.Brivodex.RF.API.FormTemplates;
using VALNEVIK.Brivodex.RF.API.FormTemplates.WorkspaceViewModel;
using VALNEVIK.Brivodex.RF.Forms.Forms;
using VALNEVIK.Brivodex.RF.Resources.Utilities;

namespace VALNEVIK.Brivodex.Forms.DataFactory
{
    public class FormDataModelFactoryHelper : IFormDataModelFactoryHelper
    {
        private IRFServiceContext _context;

        public FormDataModelFactoryHelper(ICompanyFile companyFile)
        {
            Initialize(companyFile);
        }

        public void Initialize(ICompanyFile companyFile)
        {
            // The check runs before any assignment, so a null argument leaves an earlier context
            // and product profile in place.
            if (companyFile == null)
                throw new ArgumentNullException("companyFile");

            _context = new CompanyDataContext(companyFile);

            RFResourcesProductInfo.Current = companyFile.ProductProfile;
        }

        public ICustomForm GetCustomForm(FormTemplateDefinition formDefinition)
        {
            return FormWorkspaceHelper.GetCustomForm(_context, formDefinition);
        }

        public IDictionary<FormDataParams, object> GetFormData(FormTemplateDefinition formDefinition, IEnumerable<FormPrintingParams> invoicesParams)
        {
            return FormWorkspaceHelper.GetFormData(_context,formDefinition, invoicesParams);
        }

        public IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(FormCategories category, FormSubCategories formSubcategory)
        {
            // The category and subcategory are wrapped into a single-pair list, so only that one
            // combination is requested.
            var formMetadata = GetFormTemplateMetadata(category, formSubcategory);
            return new FormTemplateHelper(_context).GetFormTemplateDefinitionsForApi(formMetadata);
        }

        public IFormWorkspaceViewModel GetFormWorkspaceViewModel(FormTemplateDefinition formDefinition, ICustomForm customForm, KeyValuePair<FormDataParams, object> formModel)
        {
            // The pair is split into its key and value as separate arguments, and the context is
            // passed last here, unlike the other helper calls.
            return FormWorkspaceHelper.GetFormWorkspaceViewModel(formDefinition, formModel.Key, formModel.Value, customForm, _context);
        }

        /// <summary>
        /// A new one-element list is built on each call, so callers never share or alter a cached
        /// collection.
        /// </summary>
        private static IEnumerable<FormTemplatePair> GetFormTemplateMetadata(FormCategories category, FormSubCategories formSubcategory)
        {
            return new List<FormTemplatePair>
            {
                new FormTemplatePair
                {
                    Category = category,
                    SubCategory = formSubcategory
                }
            };
        }
    }
}
