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
    using Xunit;

    public class FormsDataFactoryTests
    {
        private static CompanyFile OpenCompanyFile(ComplianceRegion region)
        {
            var companyFile = new CompanyFile(new Application(typeof(CompanyFile).Assembly), new ProductProfile(ProductCode.Brivodex1, region));
            companyFile.SaveRecord<ICompany>(1, new Company());
            companyFile.SaveRecord<ICompanySettings>(1, new CompanySettings());
            return companyFile;
        }

        [Fact]
        public void HelperGathersAFormsDataAsTheXamlEngineCallsIt()
        {
            CompanyFile companyFile = OpenCompanyFile(ComplianceRegion.NewZealand);

            IFormDataModelFactoryHelper helper = new FormDataModelFactoryHelper(companyFile);
            Assert.Same(companyFile.ProductProfile, RFResourcesProductInfo.Current);

            List<FormTemplateDefinition> definitions = helper.GetFormTemplateDefinitions(FormCategories.Invoice, FormSubCategories.Invoice).ToList();
            Assert.Equal(new[] { "Services Invoice", "Monthly Hours List" }, definitions.Select(d => d.FormTemplateName));

            FormTemplateDefinition definition = definitions[0];
            IDictionary<FormDataParams, object> formData = helper.GetFormData(definition, new[] { new FormPrintingParams(7), new FormPrintingParams(12) });
            Assert.Equal(new[] { 7, 12 }, formData.Keys.Select(k => k.RecordId));
            Assert.All(formData.Values, model => Assert.Same(companyFile.GetRecord<ICompany>(1), model));

            using (IFormWorkspaceViewModel viewModel = helper.GetFormWorkspaceViewModel(definition, helper.GetCustomForm(definition), formData.Last()))
            {
                Assert.NotNull(viewModel);
            }
        }

        [Fact]
        public void HelperNeedsACompanyFile()
        {
            Assert.Throws<ArgumentNullException>(() => new FormDataModelFactoryHelper(null));
        }

        [Fact]
        public void DataContextLoadsThroughTheApplicationAndKeepsOnlyWhatWasFound()
        {
            CompanyFile companyFile = OpenCompanyFile(ComplianceRegion.Australia);
            var context = new CompanyDataContext(companyFile);

            ICompanySettings settings = context.CompanySettings;
            Assert.IsType<CompanySettings>(settings);
            companyFile.SaveRecord<ICompanySettings>(1, new CompanySettings());
            Assert.Same(settings, context.CompanySettings);

            Assert.Null(context.CompanyPreferences);
            var preferences = new CompanyPreferences();
            companyFile.SaveRecord<ICompanyPreferences>(1, preferences);
            Assert.Same(preferences, context.CompanyPreferences);

            Assert.Same(companyFile.GetRecord<ICompany>(1), context.CompanyInfo);
            Assert.Same(companyFile.ProductProfile, context.ProductProfile);
        }
    }
}
