/*
 * Tests the steps of the form creators one at a time through reflection, without their normal
 * construction. PrintingParams makes an uninitialized creator and calls its non-public
 * GetFormPrintingMetadata. StepCreator builds a FormCreator with null for its last two constructor
 * arguments, then calls the private GetFormDefinition and AppendAdditionalPage by name. Both
 * helpers unwrap TargetInvocationException, so Assert.Throws sees the exception the step itself
 * threw. The template and appendix tests run against a company file from FormsCompanyFile.Open.
 */
namespace Brivodex.Tests.Part003
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using Brivodex.Tests.Part011;
    using VALNEVIK.Brivodex.API;
    using VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Forms;
    using VALNEVIK.Brivodex.API.Services.Forms;
    using VALNEVIK.Brivodex.BusinessLayer.Entities;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Forms.DataFactory;
    using VALNEVIK.Brivodex.Forms.Xaml.Xps;
    using VALNEVIK.Brivodex.RF.API.Core.ViewModels;
    using VALNEVIK.Brivodex.RF.API.FormTemplates;
    using VALNEVIK.Brivodex.RF.API.FormTemplates.Parameters.Invoices;
    using VALNEVIK.Brivodex.RF.API.FormTemplates.Parameters.Statements;
    using VALNEVIK.Brivodex.Services.API.Events;
    using Xunit;

    /// <summary>
    /// The steps of a XAML form around the WPF rendering: the print parameters, the template choice and the appendix.
    /// The creators' constructors build the WPF XPS writer, which Mono cannot load, so the steps are called on
    /// creators made without them.
    /// </summary>
    public class FormCreatorTests
    {
        /// <summary>
        /// Passes null for the last two base constructor arguments and builds a real form data
        /// helper on the company file.
        /// </summary>
        private class StepCreator : FormCreator
        {
            internal StepCreator(ICompanyFile companyFile)
                : base(companyFile, new FormDataModelFactoryHelper(companyFile), null, null)
            {
            }

            /// <summary>
            /// No test uses print metadata from this creator, so the override just throws.
            /// </summary>
            protected override IEnumerable<FormPrintingParams> GetFormPrintingMetadata(IFormInput formInput, int copies)
            {
                throw new NotSupportedException();
            }

            public FormTemplateDefinition Choose(string templateName, string contactTemplateName, FormSubCategories subCategory, FormTemplateType defaultTemplate)
            {
                // The category is always Invoice, so only the subcategory and the names vary.
                return (FormTemplateDefinition)Step("GetFormDefinition", templateName, contactTemplateName, FormCategories.Invoice, subCategory, defaultTemplate);
            }

            /// <summary>
            /// The appendix step on the record's data as CreateForm gathers it, after the rendering (WPF) gave pdf.
            /// </summary>
            public byte[] Append(byte[] pdf, IFormInput formInput, FormTemplateDefinition formDefinition)
            {
                return (byte[])Step("AppendAdditionalPage", pdf, formInput, formDefinition, _helper.GetFormData(formDefinition, new[] { new FormInvoiceParams(formInput.Id) }));
            }

            /// <summary>
            /// Finds a non-public instance method on FormCreator by name and runs it on this
            /// creator. Invoke wraps anything the step throws in TargetInvocationException, and
            /// rethrowing the inner exception restores its real type.
            /// </summary>
            private object Step(string name, params object[] arguments)
            {
                try
                {
                    return typeof(FormCreator).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, arguments);
                }
                catch (TargetInvocationException exception)
                {
                    throw exception.InnerException;
                }
            }
        }

        private static FormPrintingParams PrintingParams<TCreator>(IFormInput input) where TCreator : FormCreator
        {
            // GetUninitializedObject runs no constructor, so every field stays at its default. The
            // metadata step must work without anything a constructor would set.
            object creator = FormatterServices.GetUninitializedObject(typeof(TCreator));
            MethodInfo metadata = typeof(TCreator).GetMethod("GetFormPrintingMetadata", BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                // One input with one copy has to give exactly one set of parameters, or Single
                // throws.
                return ((IEnumerable<FormPrintingParams>)metadata.Invoke(creator, new object[] { input, 1 })).Single();
            }
            catch (TargetInvocationException exception)
            {
                throw exception.InnerException;
            }
        }

        /// <summary>
        /// The input type decides the status. The subcategory "service" maps to Service in spite of
        /// its case, and "Item" and the unknown "Weekly" both map to Item.
        /// </summary>
        [Theory]
        [InlineData(typeof(InvoiceFormInput), "service", FormInvoiceStatus.Invoice, FormInvoiceType.Service)]
        [InlineData(typeof(QuoteFormInput), "Item", FormInvoiceStatus.Quote, FormInvoiceType.Item)]
        [InlineData(typeof(SalesOrderFormInput), "Weekly", FormInvoiceStatus.SalesOrder, FormInvoiceType.Item)]
        public void InvoiceFormsPrintTheSaleStatusAndLayout(Type inputType, string subCategory, FormInvoiceStatus status, FormInvoiceType type)
        {
            var input = (FormInput)Activator.CreateInstance(inputType);
            input.Id = 7;
            input.SubCategory = subCategory;

            var invoiceParams = Assert.IsType<FormInvoiceParams>(PrintingParams<InvoiceFormCreator>(input));

            Assert.Equal((7, 1, status, type), (invoiceParams.RecordId, invoiceParams.NoOfCopies, invoiceParams.InvoiceStatus, invoiceParams.InvoiceType));
            // A bill input is not a sale, so the invoice creator throws ArgumentException.
            Assert.Throws<ArgumentException>(() => PrintingParams<InvoiceFormCreator>(new BillFormInput()));
        }

        [Fact]
        public void PurchaseFormsPrintOrdersOrBills()
        {
            // A bill input with subcategory "Service" gives Bills and Service. A sale input given
            // to the purchase creator throws ArgumentException.
            var billParams = Assert.IsType<FormPurchaseParams>(PrintingParams<PurchaseFormCreator>(new BillFormInput { Id = 9, SubCategory = "Service" }));

            Assert.Equal((FormPurchaseStatus.Bills, FormPurchaseType.Service), (billParams.PurchaseStatus, billParams.PurchaseType));
            Assert.Throws<ArgumentException>(() => PrintingParams<PurchaseFormCreator>(new InvoiceFormInput()));
        }

        [Fact]
        public void StatementsPrintTheirPeriodAndOptions()
        {
            var to = new DateTime(2026, 11, 30);
            // The activity statement covers thirty days ending on the to-date and asks for finance
            // charges. The invoice statement has no from-date and asks for itemized payments.
            var activity = Assert.IsType<FormStatementParams>(PrintingParams<StatementFormCreator>(new ActivityStatementFormInput { Id = 11, FromDate = to.AddDays(-29), ToDate = to, AddFinanceChargesToAmountDue = true }));
            var invoices = Assert.IsType<FormStatementParams>(PrintingParams<StatementFormCreator>(new InvoiceStatementFormInput { Id = 11, ToDate = to, ItemizedPaymentDetailsForEachInvoice = true }));

            Assert.Equal((to.AddDays(-29), to, true, false), (activity.FromDate, activity.ToDate, activity.AddFinanceChargesToAmountDue, activity.ItemizedPaymentDetailsForEachInvoice));
            Assert.Equal((null, to, true), (invoices.FromDate, invoices.ToDate, invoices.ItemizedPaymentDetailsForEachInvoice));
            // Unlike the other creators, the statement creator fails on a wrong input type with
            // InvalidCastException.
            Assert.Throws<InvalidCastException>(() => PrintingParams<StatementFormCreator>(new InvoiceFormInput()));
        }

        /// <summary>
        /// The named template matches whatever its case and surrounding spaces. With no name, the
        /// contact's template is used. If that is unknown, the default type's template is used.
        /// With Quote as the default, the first template, "Services Invoice", is chosen. A named
        /// template that does not exist throws, even though a default is given.
        /// </summary>
        [Theory]
        [InlineData(" monthly hours LIST ", "Services Invoice", FormTemplateType.ServicesInvoice, "Monthly Hours List")]
        [InlineData(null, "Monthly Hours List", FormTemplateType.ServicesInvoice, "Monthly Hours List")]
        [InlineData(null, "Unknown", FormTemplateType.MonthlyHoursList, "Monthly Hours List")]
        [InlineData("", null, FormTemplateType.Quote, "Services Invoice")]
        [InlineData("Unknown", null, FormTemplateType.ServicesInvoice, null)]
        public void TheTemplateIsTheNamedOneThenTheContactsThenTheDefaultThenTheFirst(string templateName, string contactTemplateName, FormTemplateType defaultTemplate, string chosen)
        {
            var creator = new StepCreator(FormsCompanyFile.Open());

            if (chosen != null)
            {
                Assert.Equal(chosen, creator.Choose(templateName, contactTemplateName, FormSubCategories.Invoice, defaultTemplate).FormTemplateName);
            }
            else
            {
                Assert.Equal(ExceptionCodes.FormsServiceInvalidFormTemplateName, Assert.Throws<BrivodexServiceException>(() => creator.Choose(templateName, null, FormSubCategories.Invoice, defaultTemplate)).Code);
            }
            // The Job subcategory has no template at all, so with no names given the choice fails
            // whatever the default.
            Assert.Equal(ExceptionCodes.FormsServiceInvalidFormTemplateName, Assert.Throws<BrivodexServiceException>(() => creator.Choose(null, null, FormSubCategories.Job, defaultTemplate)).Code);
        }

        [Fact]
        public void AServiceInvoiceGetsTheAppendixKeptUnderItsSalesUniqueId()
        {
            CompanyFile companyFile = FormsCompanyFile.Open();
            // The appendix is found through the sale's UID, not its record id. This Guid has 7 in
            // its first field and zeros in every other field.
            var uid = new Guid(7, 0, 0, new byte[8]);
            companyFile.SaveRecord<ISAPISaleEvent>(7, new SaleEvent { Id = 7, UID = uid });
            companyFile.SaveRecord<IFormAppendixData>(1, new FormAppendixData { Id = 1, EntityUid = uid, Title = "Invoice 7", Hours = new Dictionary<DateTime, decimal> { { new DateTime(2026, 11, 2), 7.5m } } });
            var input = new InvoiceFormInput { Id = 7, TemplateName = "Plain Service Invoice" };
            // The form is first rendered by the form service, and the appendix step then adds to
            // that output.
            byte[] form = FormsCompanyFile.Service<IFormService>(companyFile).GetForm(input);

            byte[] pdf = new StepCreator(companyFile).Append(form, input, new FormTemplateDefinition(FormTemplateType.ServicesInvoice));

            List<string> pages = FormsCompanyFile.PageTexts(pdf);
            // Two pages means the rendered form plus one appendix page, which starts with the
            // template name and the appendix title.
            Assert.Equal(2, pages.Count);
            Assert.StartsWith("Monthly Hours List | Invoice 7 | ", pages[1]);
        }
    }
}
