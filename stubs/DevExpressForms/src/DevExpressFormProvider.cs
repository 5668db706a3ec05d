// Stand-in for the DevExpress forms engine: a small fixed set of plain templates; a form is a PDF page of text that
// names the template, the record and the day it is printed, written in the thread's culture.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VALNEVIK.Brivodex.API;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Forms;
using VALNEVIK.Brivodex.Forms.API;

namespace VALNEVIK.Brivodex.Forms.DevExpressForms
{
    public class DevExpressFormProvider : IDevExpressFormProvider
    {
        private static readonly DevExpressTemplate[] Templates =
        {
            new DevExpressTemplate("Plain Service Invoice", "Invoices", "Service"),
            new DevExpressTemplate("Plain Item Invoice", "Invoices", "Item"),
            new DevExpressTemplate("Plain Statement", "Statements", "Invoice"),
            new DevExpressTemplate("Plain Activity Statement", "Statements", "Activity"),
            new DevExpressTemplate("Plain Purchase Order", "PurchaseOrders", "Item"),
        };

        public DevExpressFormProvider(ICompanyFile companyFile)
        {
        }

        public byte[] GetForm(IFormInput formInput)
        {
            return PdfPages.Write(new[] { GetPageLines(formInput, false) });
        }

        public byte[] GetDraftForm(IFormInput formInput)
        {
            return PdfPages.Write(new[] { GetPageLines(formInput, true) });
        }

        /// <summary>
        /// The master is the list of pages so far; null starts a new one.
        /// </summary>
        public object GetExtensibleForm(object master, IFormInput formInput)
        {
            var pages = master as List<IEnumerable<string>> ?? new List<IEnumerable<string>>();
            pages.Add(GetPageLines(formInput, false));
            return pages;
        }

        public byte[] FinaliseExtensibleForm(object master, IFormInput formInput)
        {
            return PdfPages.Write((List<IEnumerable<string>>)master);
        }

        public IEnumerable<ISelectableTemplate> GetSelectableTemplates(string category, string subCategory)
        {
            return Templates.Where(t => t.Category == category && t.SubCategory == subCategory)
                .Select(t => new SelectableTemplate(t.Name, false))
                .ToList();
        }

        /// <summary>
        /// One page per template.
        /// </summary>
        public byte[] CreateSampleForm(SampleFormConfiguration configuration)
        {
            return PdfPages.Write(Templates.Select(t => new[] { "Sample form", t.Name, t.Category + " / " + t.SubCategory }));
        }

        public IEnumerable<ITemplateDetails> GetTemplateDetails()
        {
            return Templates;
        }

        public bool ContainsTemplate(string templateName)
        {
            return Templates.Any(t => string.Equals(t.Name, templateName, StringComparison.OrdinalIgnoreCase));
        }

        private static IEnumerable<string> GetPageLines(IFormInput formInput, bool draft)
        {
            DevExpressTemplate template = Templates.FirstOrDefault(t => string.Equals(t.Name, formInput.TemplateName, StringComparison.OrdinalIgnoreCase));
            if (template == null)
            {
                throw new BrivodexServiceException(ExceptionCodes.FormsServiceInvalidFormTemplateName, "Invalid Form Template Name");
            }
            return new[]
            {
                template.Name + (draft ? " (draft)" : ""),
                formInput.GetType().Name.Replace("FormInput", "") + " " + formInput.Id,
                "Printed " + DateTime.Today.ToString("d") + " in " + (CultureInfo.CurrentCulture.Name == "" ? "the invariant culture" : CultureInfo.CurrentCulture.Name)
            };
        }
    }
}
