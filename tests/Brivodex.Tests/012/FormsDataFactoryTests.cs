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
    using VALNEVIK.Brivodex.RF.Forms.Forms;
    using VALNEVIK.Brivodex.RF.Resources.Utilities;
    using Xunit;

    [Collection("RFResourcesProductInfo")]
    public class FormsDataFactoryTests
    {
        private static CompanyFile OpenCompanyFile(ComplianceRegion region)
        {
            var companyFile = new CompanyFile(new Application(typeof(CompanyFile).Assembly, typeof(FormsDataFactoryTests).Assembly), new ProductProfile(ProductCode.Brivodex1, region));
            companyFile.SaveRecord<ICompany>(1, new Company { Name = "Example Company" });
            companyFile.SaveRecord<ICompanySettings>(1, new CompanySettings());
            return companyFile;
        }

        [Theory]
        [InlineData("Invoices", "Item", "Services Invoice|Monthly Hours List")]
        [InlineData("Statements", "Activity", "Customer Statement")]
        [InlineData("PurchaseOrders", "Service", "Purchase Order")]
        public void HelperGathersAFormsDataAsTheXamlEngineCallsIt(string categoryFolder, string subCategoryFolder, string templateNames)
        {
            CompanyFile companyFile = OpenCompanyFile(ComplianceRegion.NewZealand);
            FormTemplateInfo info = FormTypesUtil.GetFormTemplateInfos(i => i.FormCategoryDirectoryName == categoryFolder && i.FormSubCategoryDirectoryName == subCategoryFolder).Single();

            IFormDataModelFactoryHelper helper = new FormDataModelFactoryHelper(companyFile);
            Assert.Same(companyFile.ProductProfile, RFResourcesProductInfo.Current);

            List<FormTemplateDefinition> definitions = helper.GetFormTemplateDefinitions(info.Category, info.SubCategory).ToList();
            Assert.Equal(templateNames, string.Join("|", definitions.Select(d => d.FormTemplateName)));
            Assert.All(definitions, d => Assert.Equal(info.Category, d.TemplateInfo.Category));

            FormTemplateDefinition definition = definitions[0];
            IDictionary<FormDataParams, object> formData = helper.GetFormData(definition, new[] { new FormPrintingParams(7), new FormPrintingParams(12) });
            Assert.Equal(new[] { 7, 12 }, formData.Keys.Select(k => k.RecordId));
            Assert.All(formData.Values, model => Assert.Equal("Example Company", ((Company)((FormDataModel)model).Company).Name));

            ICustomForm customForm = helper.GetCustomForm(definition);
            KeyValuePair<FormDataParams, object> second = formData.Last();
            using (var viewModel = (FormWorkspaceViewModel)helper.GetFormWorkspaceViewModel(definition, customForm, second))
            {
                Assert.Same(definition, viewModel.FormDefinition);
                Assert.Same(customForm, viewModel.CustomForm);
                Assert.Equal(12, viewModel.FormParams.RecordId);
                Assert.Same(second.Value, viewModel.FormModel);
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

            Assert.Equal("Example Company", ((Company)context.CompanyInfo).Name);
            Assert.Same(companyFile.ProductProfile, context.ProductProfile);
        }

        [Theory]
        [InlineData(ProductCode.Brivodex1, ComplianceRegion.Australia, typeof(AustraliaTestService))]
        [InlineData(ProductCode.Brivodex1, ComplianceRegion.NewZealand, typeof(WideTestService))]
        [InlineData(ProductCode.None, ComplianceRegion.Australia, typeof(EveryProfileTestService))]
        public void ApplicationCreatesTheServiceRegisteredClosestToTheProfile(ProductCode productCode, ComplianceRegion region, Type expected)
        {
            var application = new Application(typeof(FormsDataFactoryTests).Assembly);
            var companyFile = new CompanyFile(application, new ProductProfile(productCode, region));
            Assert.IsType(expected, new CompanyDataContext(companyFile).CreateService<IProfiledTestService>());
        }

        [Fact]
        public void ApplicationRefusesAnUnregisteredService()
        {
            var companyFile = new CompanyFile(new Application(typeof(FormsDataFactoryTests).Assembly), new ProductProfile(ProductCode.Brivodex1, ComplianceRegion.Australia));
            Assert.Throws<InvalidOperationException>(() => new CompanyDataContext(companyFile).CompanySettings);
        }
    }
}
