/*
 * Builds a company file with a company, its settings and preferences under id 1 and sale events 7
 * and 12, then finds the form template info whose category and subcategory folder names equal the
 * first two arguments. It reads the company records back through a CompanyDataContext and asks a
 * FormDataModelFactoryHelper for the template definitions of that category. It then takes the
 * first definition and gets form data for the record ids given after the first two arguments. For
 * each data entry it builds a workspace view model with one shared custom form and prints the
 * record id, the data and the view model type. It returns 1 when no category matches, otherwise 0.
 */
namespace Brivodex.Examples.Part012
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using VALNEVIK.Brivodex.API.Configuration;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Entities;
    using VALNEVIK.Brivodex.BusinessLayer.Entities;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Forms.DataFactory;
    using VALNEVIK.Brivodex.RF.API.Core.ViewModels;
    using VALNEVIK.Brivodex.RF.API.FormTemplates;
    using VALNEVIK.Brivodex.RF.API.FormTemplates.WorkspaceViewModel;
    using VALNEVIK.Brivodex.RF.Resources.Utilities;
    using VALNEVIK.Brivodex.Services.API.Events;

    /// <summary>
    /// forms-data CATEGORY SUBCATEGORY RECORDID... : opens a company file holding sales 7 and 12 and gathers a form's
    /// data the way the XAML forms engine (part 003) does: category folders to a template, then data, layout and a
    /// view model per record.
    /// </summary>
    public static class FormsDataExample
    {
        public static int Run(string[] args)
        {
            var application = new Application(typeof(CompanyFile).Assembly);
            var companyFile = new CompanyFile(application, new ProductProfile(ProductCode.Brivodex1, ComplianceRegion.Australia));
            companyFile.SaveRecord<ICompany>(1, new Company());
            companyFile.SaveRecord<ICompanySettings>(1, new CompanySettings());
            companyFile.SaveRecord<ICompanyPreferences>(1, new CompanyPreferences());
            foreach (int saleId in new[] { 7, 12 })
            {
                // The Guid's first field is the sale id and the rest is zero, so sale 7 gets
                // 00000007-0000-0000-0000-000000000000.
                companyFile.SaveRecord<ISAPISaleEvent>(saleId, new SaleEvent { Id = saleId, UID = new Guid(saleId, 0, 0, new byte[8]) });
            }

            // The match is on directory names, not on the Category and SubCategory values; the
            // first match wins, and FirstOrDefault gives null when none matches.
            FormTemplateInfo info = FormTypesUtil.GetFormTemplateInfos(i => i.FormCategoryDirectoryName == args[0] && i.FormSubCategoryDirectoryName == args[1]).FirstOrDefault();
            if (info == null)
            {
                Console.Error.WriteLine("no form category " + args[0] + "/" + args[1]);
                return 1;
            }

            var context = new CompanyDataContext(companyFile);
            Console.WriteLine("company: " + context.CompanyInfo.GetType().Name + ", settings: " + context.CompanySettings.GetType().Name + ", preferences: " + context.CompanyPreferences.GetType().Name);

            IFormDataModelFactoryHelper helper = new FormDataModelFactoryHelper(companyFile);
            Console.WriteLine("product profile: " + RFResourcesProductInfo.Current.ProductCode + " " + RFResourcesProductInfo.Current.ComplianceRegion);
            // The matched info's Category and SubCategory, not the raw arguments, select the
            // definitions.
            List<FormTemplateDefinition> definitions = helper.GetFormTemplateDefinitions(info.Category, info.SubCategory).ToList();
            Console.WriteLine("templates for " + info.Category + "/" + info.SubCategory + ": " + string.Join(", ", definitions.Select(d => d.FormTemplateName + " (" + d.TemplateType + ")")));

            // First throws InvalidOperationException when the category has no definitions, so that
            // case ends in an exception rather than an exit code.
            FormTemplateDefinition definition = definitions.First();
            // Each argument after the first two becomes one FormPrintingParams, so CAT SUB 7 12
            // asks for records 7 and 12. int.Parse throws FormatException on a non-number. ToList
            // does the parsing here, before GetFormData is called.
            IEnumerable<FormPrintingParams> printingParams = args.Skip(2).Select(id => new FormPrintingParams(int.Parse(id))).ToList();
            IDictionary<FormDataParams, object> formData = helper.GetFormData(definition, printingParams);
            // One custom form is fetched per definition and shared by the view model of every
            // record.
            ICustomForm customForm = helper.GetCustomForm(definition);
            foreach (KeyValuePair<FormDataParams, object> formModel in formData)
            {
                // The using block disposes each view model as soon as its line is printed.
                using (IFormWorkspaceViewModel viewModel = helper.GetFormWorkspaceViewModel(definition, customForm, formModel))
                {
                    // Sales print their id and their UID through the IUidable cast; any other
                    // value prints only its type name.
                    string data = formModel.Value is SaleEvent sale ? "sale " + sale.Id + ", unique id " + ((IUidable)sale).UID : "data " + formModel.Value.GetType().Name;
                    Console.WriteLine("record " + formModel.Key.RecordId + ": " + data + ", view model " + viewModel.GetType().Name);
                }
            }
            return 0;
        }
    }
}
