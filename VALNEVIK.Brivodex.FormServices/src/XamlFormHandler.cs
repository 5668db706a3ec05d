/*
 * Serves forms from XAML templates by forwarding rendering and template lookups to a form provider
 * that is created lazily for the company file. Template listings come back empty when the
 * company's ExcludeARLForms setting is on. GetSalesTemplates expands four fixed category and
 * subcategory pairs into one entry for each selectable template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Configuration;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Forms;
using VALNEVIK.Brivodex.API.BrivodexServices;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.Forms.API;
using VALNEVIK.Brivodex.Utilities;

namespace VALNEVIK.Brivodex.FormServices
{
    internal class XamlFormHandler : IXamlFormHandler
    {
        private readonly ICompanyFile _companyFile;
        private IXamlFormProvider _xamlFormProvider;

        public XamlFormHandler(ICompanyFile companyFile)
        {
            _companyFile = companyFile;
        }

        internal XamlFormHandler(ICompanyFile companyFile, IXamlFormProvider xamlFormProvider)
        {
            _companyFile = companyFile;
            _xamlFormProvider = xamlFormProvider;
        }

        /// <summary>
        /// Created on first use unless the internal constructor injected a provider; either way it
        /// is tied to the same company file.
        /// </summary>
        private IXamlFormProvider XamlFormProvider => _xamlFormProvider ?? (_xamlFormProvider = new Forms.Xaml.XamlFormProvider(_companyFile));

        private IList<IArlTemplateDetails> _requiredSaleTemplateTypes;

        /// <summary>
        /// Built once per handler on first access and then reused.
        /// </summary>
        private IList<IArlTemplateDetails> RequiredSaleTemplateTypes
            => _requiredSaleTemplateTypes ?? (_requiredSaleTemplateTypes = CreateRequiredSaleTemplateTypes());

        public byte[] GetDraftForm(IFormInput formInput)
        {
            throw new NotImplementedException("Draft Forms of ARL templates are not currently available");
        }

        public byte[] GetForm(IFormInput formInput)
        {
            return XamlFormProvider.GetForm(formInput);
        }

        public object GetExtensibleForm(object master, IFormInput formInput)
        {
             return  XamlFormProvider.GetExtensibleForm(master, formInput);
        }

        public byte[] FinaliseExtensibleForm(object master, IFormInput formInput)
        {
            return XamlFormProvider.FinaliseExtensibleForm(master, formInput);
        }

        public IEnumerable<ISelectableTemplate> GetSelectableTemplates(string category, string subCategory)
        {
            // The setting is read from the company settings service on every call, so a change
            // takes effect without recreating the handler.
            if (ExcludeArlForms())
            {
                return Enumerable.Empty<ISelectableTemplate>();
            }

            return XamlFormProvider.GetSelectableTemplates(category, subCategory);
        }

        public IEnumerable<IArlTemplateDetails> GetSalesTemplates()
        {
            if (ExcludeArlForms())
            {
                return Enumerable.Empty<IArlTemplateDetails>();
            }

            var templateDetailsList = new List<IArlTemplateDetails>();

            // Results keep the order of the required pairs, then the provider's order within each
            // pair. If Invoices/Service has templates A and B, the list starts with (Invoices,
            // Service, A) and (Invoices, Service, B).
            RequiredSaleTemplateTypes.ForEach(templateType =>
                GetSelectableTemplates(templateType.Category, templateType.SubCategory).ToList().ForEach(
                    selectableTemplate =>
                        templateDetailsList.Add(new ArlTemplateDetails(templateType.Category, templateType.SubCategory,
                            selectableTemplate.Name))));

            return templateDetailsList;
        }

        /// <summary>
        /// Casts the settings object to IIntCompanySettings to reach the flag; settings of any
        /// other type would throw InvalidCastException.
        /// </summary>
        private bool ExcludeArlForms() => ((IIntCompanySettings)_companyFile.Application.CreateService<ICompanySettingsService>(_companyFile).GetSettings()).ExcludeARLForms;

        private IList<IArlTemplateDetails> CreateRequiredSaleTemplateTypes()
        {
            // Only the category and subcategory of these entries are used; GetSalesTemplates pairs
            // them with each selectable template's name instead of the empty name.
            return new List<IArlTemplateDetails>
            {
                new ArlTemplateDetails("Invoices", "Service", ""),
                new ArlTemplateDetails("Invoices", "Item", ""),
                new ArlTemplateDetails("Statements", "Invoice", ""),
                new ArlTemplateDetails("Statements", "Activity", "")
            };
        }

        public bool ContainsTemplate(string templateName, string category, string subCategory)
        {
            return XamlFormProvider.ContainsTemplate(templateName, category, subCategory);
        }

        public byte[] GetFormAsImage(IFormInput formInput)
        {
            throw new NotImplementedException("Image renderings of ARL templates are not currently available");
        }

        public byte[] CreateSampleForm(SampleFormConfiguration configuration)
        {
            throw new NotImplementedException();
        }
    }
}
