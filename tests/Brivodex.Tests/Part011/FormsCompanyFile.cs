/*
 * Builds an in-memory company file for form tests, hands out services bound to that file, and
 * flattens PDF bytes into text for each page so tests can assert on it. Open must run first,
 * because Service and the fixed record ids 7 to 11 rely on the file it returns.
 */
namespace Brivodex.Tests.Part011
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UglyToad.PdfPig;
    using VALNEVIK.Brivodex.API.Configuration;
    using VALNEVIK.Brivodex.API.Entities;
    using VALNEVIK.Brivodex.BusinessLayer.Entities;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.FormServices;
    using VALNEVIK.Brivodex.Services.API.Entities;
    using VALNEVIK.Brivodex.Services.API.Events;
    using VALNEVIK.Brivodex.Services.API.OrderQuotes;

    /// <summary>
    /// A company file opened as the host opens one, holding sale 7, quote 8, bill 9, purchase order 10 and card 11.
    /// </summary>
    internal static class FormsCompanyFile
    {
        public static CompanyFile Open(bool excludeArlForms = false, ComplianceRegion region = ComplianceRegion.Australia)
        {
            // The application is built from the form service assembly and the company file's
            // assembly, and the product profile takes the region argument, so anything that
            // depends on the region follows the caller's choice.
            var companyFile = new CompanyFile(new Application(typeof(FormService).Assembly, typeof(CompanyFile).Assembly), new ProductProfile(ProductCode.Brivodex1, region));
            companyFile.SaveRecord<ICompany>(1, new Company());
            // excludeArlForms is stored only on company settings record 1, so callers toggle it to
            // get a file with that setting.
            companyFile.SaveRecord<ICompanySettings>(1, new CompanySettings { ExcludeARLForms = excludeArlForms });
            companyFile.SaveRecord<ISAPISaleEvent>(7, new SaleEvent { Id = 7 });
            companyFile.SaveRecord<ISAPISaleQuote>(8, new SaleQuote { Id = 8 });
            companyFile.SaveRecord<ISAPIPurchaseEvent>(9, new PurchaseEvent { Id = 9 });
            companyFile.SaveRecord<ISAPIPurchaseOrder>(10, new PurchaseOrder { Id = 10 });
            companyFile.SaveRecord<ISAPICard>(11, new Card { Id = 11 });
            return companyFile;
        }

        /// <summary>
        /// The service is created through the file's own application and bound to this file, so it
        /// reads and writes this file's records.
        /// </summary>
        public static T Service<T>(CompanyFile companyFile) where T : class, VALNEVIK.Brivodex.API.Core.IServiceBase
        {
            return companyFile.Application.CreateService<T>(companyFile);
        }

        /// <summary>
        /// The lines of each page, top down, joined by " | ".
        /// </summary>
        public static List<string> PageTexts(byte[] pdf)
        {
            using (PdfDocument document = PdfDocument.Open(pdf))
            {
                // Letters are grouped into lines by their rounded baseline Y, so letters at 700.4
                // and 699.6 both round to 700 and share a line. Groups are sorted by descending Y
                // because PDF Y grows upward, which gives top-down order. Letters inside a line
                // are sorted by X and concatenated with no separator, so spaces appear only where
                // the PDF has space letters.
                return document.GetPages().Select(page => string.Join(" | ", page.Letters
                    .GroupBy(l => Math.Round(l.StartBaseLine.Y))
                    .OrderByDescending(g => g.Key)
                    .Select(g => string.Concat(g.OrderBy(l => l.StartBaseLine.X).Select(l => l.Value))))).ToList();
            }
        }
    }
}
