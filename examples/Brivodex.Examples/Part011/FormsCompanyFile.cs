/*
 * Shared setup and output helpers for the form and settings examples. Open builds an in-memory
 * company file seeded with the records the form services read. CreateInput maps a kind word to a
 * typed form input, PrintPdf reads a PDF back into text with PdfPig, and PrintError turns expected
 * failures into exit code 1. Each command calls Open first because Open also strips its options
 * from the argument array that the command then indexes.
 */
namespace Brivodex.Examples.Part011
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using UglyToad.PdfPig;
    using UglyToad.PdfPig.Content;
    using VALNEVIK.Brivodex.API;
    using VALNEVIK.Brivodex.API.Configuration;
    using VALNEVIK.Brivodex.API.Entities;
    using VALNEVIK.Brivodex.API.Forms;
    using VALNEVIK.Brivodex.BusinessLayer.Entities;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.FormServices;
    using VALNEVIK.Brivodex.Services.API.Entities;
    using VALNEVIK.Brivodex.Services.API.Events;
    using VALNEVIK.Brivodex.Services.API.OrderQuotes;

    /// <summary>
    /// The company file the form examples run on, opened as the host opens one: an Application over the product's
    /// service assemblies and a CompanyFile of Brivodex1 in a region. Options: "--region R" (Australia when left
    /// out) and "--exclude-arl" (the company has not taken the XAML forms).
    /// </summary>
    internal static class FormsCompanyFile
    {
        public static CompanyFile Open(ref string[] args)
        {
            var rest = args.ToList();
            // List.Remove returns whether the option was found, so one call both detects and drops
            // it. Only its first occurrence is removed.
            bool excludeArl = rest.Remove("--exclude-arl");
            var region = ComplianceRegion.Australia;
            int regionIndex = rest.IndexOf("--region");
            if (regionIndex >= 0)
            {
                // The value after --region is parsed case-insensitively. When --region is the last
                // argument, rest[regionIndex + 1] throws.
                region = (ComplianceRegion)Enum.Parse(typeof(ComplianceRegion), rest[regionIndex + 1], true);
                // The option and its value are removed together. For example, [invoice, --region,
                // R, 7] becomes [invoice, 7].
                rest.RemoveRange(regionIndex, 2);
            }
            args = rest.ToArray();

            // The application is built over the assemblies of FormService and CompanyFile, and the
            // examples' CreateService calls resolve against it.
            var application = new Application(typeof(FormService).Assembly, typeof(CompanyFile).Assembly);
            var companyFile = new CompanyFile(application, new ProductProfile(ProductCode.Brivodex1, region));
            // Company, settings and preferences are all saved under id 1. Only ExcludeARLForms is
            // set, from the command-line flag.
            companyFile.SaveRecord<ICompany>(1, new Company());
            companyFile.SaveRecord<ICompanySettings>(1, new CompanySettings { ExcludeARLForms = excludeArl });
            companyFile.SaveRecord<ICompanyPreferences>(1, new CompanyPreferences());
            // A sale, a quote, a purchase, a purchase order and a card are saved under ids 7 to
            // 11, each stored under the same id it carries. These are the ids the form commands
            // can ask for.
            companyFile.SaveRecord<ISAPISaleEvent>(7, new SaleEvent { Id = 7 });
            companyFile.SaveRecord<ISAPISaleQuote>(8, new SaleQuote { Id = 8 });
            companyFile.SaveRecord<ISAPIPurchaseEvent>(9, new PurchaseEvent { Id = 9 });
            companyFile.SaveRecord<ISAPIPurchaseOrder>(10, new PurchaseOrder { Id = 10 });
            companyFile.SaveRecord<ISAPICard>(11, new Card { Id = 11 });
            return companyFile;
        }

        /// <summary>
        /// KIND is invoice, quote, salesorder, bill, purchaseorder, statement or activity; the category and sub
        /// category are the template folders of that kind.
        /// </summary>
        public static FormInput CreateInput(string kind, int id, string templateName)
        {
            FormInput input;
            switch (kind.ToLowerInvariant())
            {
                case "invoice": input = new InvoiceFormInput { Category = "Invoices", SubCategory = "Service" }; break;
                case "quote": input = new QuoteFormInput { Category = "Invoices", SubCategory = "Service" }; break;
                case "salesorder": input = new SalesOrderFormInput { Category = "Invoices", SubCategory = "Item" }; break;
                case "bill": input = new BillFormInput { Category = "PurchaseOrders", SubCategory = "Item" }; break;
                case "purchaseorder": input = new PurchaseOrderFormInput { Category = "PurchaseOrders", SubCategory = "Item" }; break;
                // Statement dates are relative to today: the invoice statement ends today, and the
                // activity statement runs from one month ago to today.
                case "statement": input = new InvoiceStatementFormInput { Category = "Statements", SubCategory = "Invoice", ToDate = DateTime.Today }; break;
                case "activity": input = new ActivityStatementFormInput { Category = "Statements", SubCategory = "Activity", FromDate = DateTime.Today.AddMonths(-1), ToDate = DateTime.Today }; break;
                default: throw new ArgumentException("no form kind " + kind);
            }
            // Id and template name are set after the switch for every kind. A null template name
            // is passed through unchanged.
            input.Id = id;
            input.TemplateName = templateName;
            return input;
        }

        /// <summary>
        /// Size, first bytes, and the text of each page.
        /// </summary>
        public static void PrintPdf(byte[] pdf)
        {
            using (PdfDocument document = PdfDocument.Open(pdf))
            {
                // The first 8 bytes are decoded as ASCII, so an array shorter than 8 bytes makes
                // GetString throw.
                Console.WriteLine("PDF: " + pdf.Length + " bytes, starts \"" + System.Text.Encoding.ASCII.GetString(pdf, 0, 8) + "\", " + document.NumberOfPages + " page(s)");
                foreach (Page page in document.GetPages())
                {
                    // Letters are grouped into lines by baseline Y rounded to a whole unit, and
                    // lines are ordered from the highest Y down. Letters inside a line are joined
                    // left to right. For example, letters at Y 700.3 and 699.8 both round to 700
                    // and end up on one line.
                    IEnumerable<string> lines = page.Letters.GroupBy(l => Math.Round(l.StartBaseLine.Y))
                        .OrderByDescending(g => g.Key)
                        .Select(g => string.Concat(g.OrderBy(l => l.StartBaseLine.X).Select(l => l.Value)));
                    Console.WriteLine("  page " + page.Number + ": " + string.Join(" | ", lines));
                }
            }
        }

        /// <summary>
        /// The refusals the services give, and WPF missing under Mono; anything else goes on.
        /// </summary>
        public static int PrintError(Exception exception)
        {
            // For an AggregateException only its InnerException is tested; any other exception is
            // tested as it is.
            Exception inner = exception is AggregateException ? exception.InnerException : exception;
            if (inner is BrivodexServiceException serviceException)
            {
                Console.WriteLine("refused: " + serviceException.Code);
                return 1;
            }
            if (inner is TypeLoadException)
            {
                Console.WriteLine("WPF (PresentationFramework) is not available here: " + inner.GetType().Name + ": " + inner.Message);
                return 1;
            }
            if (inner is NotImplementedException)
            {
                Console.WriteLine("not available for this engine: " + inner.Message);
                return 1;
            }
            // Anything not matched is rethrown as the exception that was passed in, including the
            // aggregate wrapper when there was one.
            throw exception;
        }
    }
}
