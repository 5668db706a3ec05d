/*
 * Tests the form service that FormsCompanyFile.Service gives over a company file from
 * FormsCompanyFile.Open, which takes a region or an excludeArlForms switch. Forms come back as PDF
 * bytes, and PageTexts gives each page's text with fields separated by '|'. The tests cover
 * rendering in the company's culture, which records exist, and gathering records into one
 * extensible form. They also cover sample and appendix forms, template filtering, CanGenerateForm
 * and the handler FormHandlerFactory picks.
 */
namespace Brivodex.Tests.Part011
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using VALNEVIK.Brivodex.API;
    using VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix;
    using VALNEVIK.Brivodex.API.Configuration;
    using VALNEVIK.Brivodex.API.Forms;
    using VALNEVIK.Brivodex.API.Services.Forms;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.FormServices;
    using VALNEVIK.Brivodex.RF.API.FormTemplates;
    using Xunit;

    public class FormServiceTests
    {
        private static IFormService FormService(CompanyFile companyFile)
        {
            return FormsCompanyFile.Service<IFormService>(companyFile);
        }

        [Fact]
        public void GetFormRendersTheRecordThroughTheEngineOfItsTemplateInTheCompanysCulture()
        {
            CompanyFile companyFile = FormsCompanyFile.Open(region: ComplianceRegion.NewZealand);
            // Captured so the test can check that rendering uses the company's en-NZ culture and
            // the thread's own culture is put back.
            CultureInfo threadCulture = CultureInfo.CurrentCulture;

            // The lower-case template name still renders Plain Service Invoice, so names are
            // matched regardless of case.
            byte[] pdf = FormService(companyFile).GetForm(new InvoiceFormInput { Id = 7, TemplateName = "plain service invoice" });

            // Every PDF file starts with the "%PDF-" header.
            Assert.Equal("%PDF-", System.Text.Encoding.ASCII.GetString(pdf, 0, 5));
            string page = FormsCompanyFile.PageTexts(pdf).Single();
            // Page layout: template title, record, a printed stamp that varies, then the culture
            // used.
            Assert.StartsWith("Plain Service Invoice | Invoice 7 | Printed ", page);
            Assert.EndsWith(" in en-NZ", page);
            Assert.Same(threadCulture, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Records that exist: invoice 7, quote 8, bill 9, statement 11 and sales order 99. The
        /// same id under another kind, such as invoice 8 or activity 7, is missing.
        /// </summary>
        [Theory]
        [InlineData("invoice", 7, true)]
        [InlineData("invoice", 8, false)]
        [InlineData("quote", 8, true)]
        [InlineData("quote", 7, false)]
        [InlineData("bill", 9, true)]
        [InlineData("purchaseorder", 9, false)]
        [InlineData("statement", 11, true)]
        [InlineData("activity", 7, false)]
        [InlineData("salesorder", 99, true)]
        public void FormsAreRenderedOnlyForRecordsThatExist(string kind, int id, bool exists)
        {
            IFormService formService = FormService(FormsCompanyFile.Open());
            IFormInput input = CreateInput(kind, id);

            if (exists)
            {
                // Missing records must make GetForm and GetExtensibleForm both throw with
                // FORMS_FORM_DOES_NOT_EXIST.
                Assert.NotEmpty(formService.GetDraftForm(input));
            }
            else
            {
                Assert.Equal(ExceptionCodes.FORMS_FORM_DOES_NOT_EXIST, Assert.Throws<BrivodexServiceException>(() => formService.GetForm(input)).Code);
                Assert.Equal(ExceptionCodes.FORMS_FORM_DOES_NOT_EXIST, Assert.Throws<BrivodexServiceException>(() => formService.GetExtensibleForm(null, input)).Code);
            }
        }

        [Fact]
        public void ExtensibleFormsGatherRecordsIntoOneDocument()
        {
            IFormService formService = FormService(FormsCompanyFile.Open());
            var seven = new InvoiceFormInput { Id = 7, TemplateName = "Plain Item Invoice" };
            var quote = new QuoteFormInput { Id = 8, TemplateName = "Plain Item Invoice" };

            // A null master starts a new document, and passing the result back adds the quote.
            // FinaliseExtensibleForm turns the master into PDF bytes whose pages keep the order of
            // the records.
            object master = formService.GetExtensibleForm(formService.GetExtensibleForm(null, seven), quote);
            List<string> pages = FormsCompanyFile.PageTexts(formService.FinaliseExtensibleForm(master, quote));

            Assert.Equal(new[] { "Invoice 7", "Quote 8" }, pages.Select(p => p.Split('|')[1].Trim()));
        }

        [Fact]
        public void SampleFormsComeFromTheEngineOfTheTemplateType()
        {
            IFormService formService = FormService(FormsCompanyFile.Open());

            // The first sample page names the template and its Invoices / Service group. An XAML
            // template type must throw NotImplementedException.
            List<string> pages = FormsCompanyFile.PageTexts(formService.CreateSampleForm(new SampleFormConfiguration { TemplateType = TemplateType.DevExpressTemplate }));

            Assert.Equal("Sample form | Plain Service Invoice | Invoices / Service", pages.First());
            Assert.Throws<NotImplementedException>(() => formService.CreateSampleForm(new SampleFormConfiguration { TemplateType = TemplateType.XamlTemplate }));
        }

        [Theory]
        [InlineData(false, "Plain Service Invoice|Services Invoice", 4)]
        [InlineData(true, "Plain Service Invoice", 0)]
        public void TemplateListsLeaveOutTheXamlFormsWhenTheCompanyHasNotTakenThem(bool excludeArlForms, string serviceInvoiceTemplates, int arlSalesTemplates)
        {
            // With Arl forms kept, Invoices/Service also lists Services Invoice and there are four
            // Arl sales templates. Excluding them leaves the plain template and no Arl templates,
            // and the main sales list stays at five.
            IFormService formService = FormService(FormsCompanyFile.Open(excludeArlForms));

            Assert.Equal(serviceInvoiceTemplates.Split('|'), formService.GetFilteredTemplates("Invoices", "Service").Select(t => t.Name));
            ISalesTemplates salesTemplates = formService.GetSalesTemplates();
            Assert.Equal(5, salesTemplates.Templates.Count());
            Assert.Equal(arlSalesTemplates, salesTemplates.ArlTemplates.Count());
        }

        /// <summary>
        /// Plain Purchase Order answers true for its own category in any case and false for Quotes.
        /// Services Invoice answers false, or throws FORMS_ARL_NOT_A_OPTIONAL_PRODUCT when Arl
        /// forms are excluded.
        /// </summary>
        [Theory]
        [InlineData("Plain Purchase Order", "purchaseorders", false, true)]
        [InlineData("Plain Purchase Order", "Quotes", false, false)]
        [InlineData("Services Invoice", "Invoices", false, false)]
        [InlineData("Services Invoice", "Invoices", true, null)]
        public void CanGenerateFormAnswersForDevExpressTemplatesOfTheImplementedCategories(string templateName, string category, bool excludeArlForms, bool? expected)
        {
            IFormService formService = FormService(FormsCompanyFile.Open(excludeArlForms));

            if (expected.HasValue)
            {
                Assert.Equal(expected.Value, formService.CanGenerateForm(templateName, category, "Service"));
            }
            else
            {
                Assert.Equal(ExceptionCodes.FORMS_ARL_NOT_A_OPTIONAL_PRODUCT, Assert.Throws<BrivodexServiceException>(() => formService.CanGenerateForm(templateName, category, "Service")).Code);
            }
        }

        /// <summary>
        /// Plain Statement goes to the DevExpress handler either way. Customer Statement or a null
        /// name goes to the XAML handler, which the factory refuses with
        /// FORMS_ARL_NOT_A_OPTIONAL_PRODUCT when Arl forms are excluded.
        /// </summary>
        [Theory]
        [InlineData("Plain Statement", false, "DevExpressFormHandler")]
        [InlineData("Plain Statement", true, "DevExpressFormHandler")]
        [InlineData("Customer Statement", false, "XamlFormHandler")]
        [InlineData(null, false, "XamlFormHandler")]
        [InlineData("Customer Statement", true, null)]
        public void TheFactoryPrefersDevExpressAndKeepsTheXamlGate(string templateName, bool excludeArlForms, string handler)
        {
            var factory = new FormHandlerFactory(FormsCompanyFile.Open(excludeArlForms));
            var input = new InvoiceStatementFormInput { Id = 11, TemplateName = templateName };

            if (handler != null)
            {
                Assert.Equal(handler, factory.GetFormHandler(input).GetType().Name);
            }
            else
            {
                Assert.Equal(ExceptionCodes.FORMS_ARL_NOT_A_OPTIONAL_PRODUCT, Assert.Throws<BrivodexServiceException>(() => factory.GetFormHandler(input)).Code);
            }
        }

        [Fact]
        public void FormAppendixPdfIsRenderedForTheAppendixType()
        {
            IFormService formService = FormService(FormsCompanyFile.Open());
            var data = new FormAppendixData
            {
                Title = "Invoice 7",
                Hours = new Dictionary<DateTime, decimal> { { new DateTime(2026, 11, 3), 8m }, { new DateTime(2026, 11, 2), 7.5m } }
            };

            string page = FormsCompanyFile.PageTexts(formService.CreateFormAppendixPdf((int)FormTemplateType.MonthlyHoursList, data)).Single();

            Assert.StartsWith("Monthly Hours List | Invoice 7 | ", page);
        }

        /// <summary>
        /// Maps a kind to its input type with a template of the matching family. Any other kind
        /// falls to the activity statement input.
        /// </summary>
        private static IFormInput CreateInput(string kind, int id)
        {
            switch (kind)
            {
                case "invoice": return new InvoiceFormInput { Id = id, TemplateName = "Plain Service Invoice" };
                case "quote": return new QuoteFormInput { Id = id, TemplateName = "Plain Service Invoice" };
                case "salesorder": return new SalesOrderFormInput { Id = id, TemplateName = "Plain Item Invoice" };
                case "bill": return new BillFormInput { Id = id, TemplateName = "Plain Purchase Order" };
                case "purchaseorder": return new PurchaseOrderFormInput { Id = id, TemplateName = "Plain Purchase Order" };
                case "statement": return new InvoiceStatementFormInput { Id = id, TemplateName = "Plain Statement" };
                default: return new ActivityStatementFormInput { Id = id, TemplateName = "Plain Activity Statement" };
            }
        }
    }
}
