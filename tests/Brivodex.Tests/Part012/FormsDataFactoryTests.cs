/*
 * Tests the form data factory helper and the company data context against a file holding only
 * company and settings record 1. Building the helper makes the file's product profile the current
 * one for resources. The helper then resolves template definitions and returns form data per
 * requested record id, skipping ids with no record, and that data feeds the workspace view model.
 * The context returns the same settings object after the stored record changes, and returns null
 * for preferences until a preferences record exists.
 */
namespace Brivodex.Tests.Part012
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using VALNEVIK.Brivodex.API.Configuration;
    using VALNEVIK.Brivodex.API.Entities;
    using VALNEVIK.Brivodex.BusinessLayer.Entities;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Forms.DataFactory;
    using VALNEVIK.Brivodex.RF.API.Core.ViewModels;
    using VALNEVIK.Brivodex.RF.API.FormTemplates;
    using VALNEVIK.Brivodex.RF.API.FormTemplates.WorkspaceViewModel;
    using VALNEVIK.Brivodex.RF.Resources.Utilities;
    using VALNEVIK.Brivodex.Services.API.Events;
    using Xunit;

    public class FormsDataFactoryTests
    {
        private static CompanyFile OpenCompanyFile(ComplianceRegion region)
        {
            // This application is built from the company file assembly alone, unlike
            // FormsCompanyFile.Open.
            var companyFile = new CompanyFile(new Application(typeof(CompanyFile).Assembly), new ProductProfile(ProductCode.Brivodex1, region));
            companyFile.SaveRecord<ICompany>(1, new Company());
            companyFile.SaveRecord<ICompanySettings>(1, new CompanySettings());
            return companyFile;
        }

        [Fact]
        public void HelperGivesEachRecordItsOwnDataAsTheXamlEngineCallsIt()
        {
            CompanyFile companyFile = OpenCompanyFile(ComplianceRegion.NewZealand);
            // The first Guid field matches the record id, so each returned UID shows which record
            // came back.
            companyFile.SaveRecord<ISAPISaleEvent>(7, new SaleEvent { Id = 7, UID = new Guid(7, 0, 0, new byte[8]) });
            companyFile.SaveRecord<ISAPISaleEvent>(12, new SaleEvent { Id = 12, UID = new Guid(12, 0, 0, new byte[8]) });

            IFormDataModelFactoryHelper helper = new FormDataModelFactoryHelper(companyFile);
            Assert.Same(companyFile.ProductProfile, RFResourcesProductInfo.Current);

            FormTemplateDefinition invoice = helper.GetFormTemplateDefinitions(FormCategories.Invoice, FormSubCategories.Invoice).First();
            // Id 5 has no record and is dropped. The remaining entries come back in request order,
            // 7 then 12.
            IDictionary<FormDataParams, object> formData = helper.GetFormData(invoice, new[] { 7, 5, 12 }.Select(id => new FormPrintingParams(id)));
            Assert.Equal(new[] { (7, new Guid(7, 0, 0, new byte[8])), (12, new Guid(12, 0, 0, new byte[8])) }, formData.Select(e => (e.Key.RecordId, ((SaleEvent)e.Value).UID)));

            FormTemplateDefinition statement = helper.GetFormTemplateDefinitions(FormCategories.Statement, FormSubCategories.CustomerStatement).First();
            // For a customer statement, record id 11 yields company record 1 itself as the only
            // value, and this file holds no card 11.
            Assert.Same(companyFile.GetRecord<ICompany>(1), helper.GetFormData(statement, new[] { new FormPrintingParams(11) }).Values.Single());

            // The view model is built from the last data entry, record 12, and disposed after the
            // check.
            using (IFormWorkspaceViewModel viewModel = helper.GetFormWorkspaceViewModel(invoice, helper.GetCustomForm(invoice), formData.Last()))
            {
                Assert.NotNull(viewModel);
            }
        }

        [Fact]
        public void DataContextLoadsThroughTheApplicationAndKeepsOnlyWhatWasFound()
        {
            CompanyFile companyFile = OpenCompanyFile(ComplianceRegion.Australia);
            var context = new CompanyDataContext(companyFile);

            ICompanySettings settings = context.CompanySettings;
            Assert.IsType<CompanySettings>(settings);
            // Saving a new settings record does not change what the context returns, because the
            // first instance it read is kept.
            companyFile.SaveRecord<ICompanySettings>(1, new CompanySettings());
            Assert.Same(settings, context.CompanySettings);

            // No preferences record exists yet, so the context returns null. The next read after
            // saving one returns the saved instance.
            Assert.Null(context.CompanyPreferences);
            var preferences = new CompanyPreferences();
            companyFile.SaveRecord<ICompanyPreferences>(1, preferences);
            Assert.Same(preferences, context.CompanyPreferences);

            Assert.Same(companyFile.GetRecord<ICompany>(1), context.CompanyInfo);
            Assert.Same(companyFile.ProductProfile, context.ProductProfile);
        }
    }
}
