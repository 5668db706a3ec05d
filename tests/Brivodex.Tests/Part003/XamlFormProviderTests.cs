/*
 * Tests XamlFormProvider: which templates it offers for a category and subcategory, how it checks
 * the category and subcategory folders, and the creator factory's refusal of a category it has no
 * creator for. All of them run against a company file from FormsCompanyFile.Open.
 */
namespace Brivodex.Tests.Part003
{
    using System;
    using System.Linq;
    using Brivodex.Tests.Part011;
    using VALNEVIK.Brivodex.API;
    using VALNEVIK.Brivodex.API.Forms;
    using VALNEVIK.Brivodex.Forms.Xaml;
    using VALNEVIK.Brivodex.Forms.Xaml.Xps;
    using VALNEVIK.Brivodex.RF.API.FormTemplates;
    using Xunit;

    public class XamlFormProviderTests
    {
        [Fact]
        public void TemplatesOfACategoryLeaveOutTheMonthlyHoursList()
        {
            var provider = new XamlFormProvider(FormsCompanyFile.Open());

            // The Item list holds only Services Invoice, so the monthly hours list is never
            // offered. ContainsTemplate ignores case and surrounding spaces but does not find the
            // monthly hours list either.
            Assert.Equal(new[] { "Services Invoice" }, provider.GetSelectableTemplates("Invoices", "Item").Select(t => t.Name));
            Assert.True(provider.ContainsTemplate(" services INVOICE ", "Invoices", "Service"));
            Assert.False(provider.ContainsTemplate("Monthly Hours List", "Invoices", "Service"));
        }

        /// <summary>
        /// The category check is case-sensitive, so "invoices" fails. "Activity" is not a
        /// subcategory under Invoices.
        /// </summary>
        [Theory]
        [InlineData("invoices", "Service", ExceptionCodes.FormsServiceInvalidFormCategory)]
        [InlineData("Invoices", "Activity", ExceptionCodes.FormsServiceInvalidFormSubCategory)]
        public void CategoryFoldersMustMatchExactly(string category, string subCategory, ExceptionCodes code)
        {
            var provider = new XamlFormProvider(FormsCompanyFile.Open());

            Assert.Equal(code, Assert.Throws<BrivodexServiceException>(() => provider.GetSelectableTemplates(category, subCategory)).Code);
            var input = new InvoiceFormInput { Id = 7, Category = category, SubCategory = subCategory };
            // GetForm reports the same error wrapped in an AggregateException, so the test checks
            // the inner exception's code.
            var error = Assert.Throws<AggregateException>(() => provider.GetForm(input));
            Assert.Equal(code, Assert.IsType<BrivodexServiceException>(error.InnerException).Code);
        }

        [Fact]
        public void OnlyInvoiceStatementAndPurchaseFormsHaveACreator()
        {
            var factory = new FormCreatorFactory(FormsCompanyFile.Open());

            // Category value 3 has no creator, and asking for one throws with the PDF-generation
            // error code.
            Assert.Equal(ExceptionCodes.GENERATE_PDF_FORM_ERROR, Assert.Throws<BrivodexServiceException>(() => factory.GetFormCreator((FormCategories)3)).Code);
        }
    }
}
