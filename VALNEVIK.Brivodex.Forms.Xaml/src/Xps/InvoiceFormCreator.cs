/*
 * Builds the printing parameters for invoice-family forms as one FormInvoiceParams entry for the
 * input's Id. That entry carries the copy count, a status taken from the input's runtime type and
 * an invoice type parsed from its SubCategory. Only the GetFormPrintingMetadata hook is
 * overridden; everything else comes from FormCreator unchanged.
 */
using System;
using System.Collections.Generic;

using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Forms;
using VALNEVIK.Brivodex.RF.API.FormTemplates.Parameters.Invoices;


namespace VALNEVIK.Brivodex.Forms.Xaml.Xps
{

    public class InvoiceFormCreator : FormCreator
    {
        #region Constructors

        public InvoiceFormCreator(ICompanyFile companyFile)
            : base (companyFile)
        {
        }

        #endregion

        #region Protected Members

        protected override IEnumerable<RF.API.Core.ViewModels.FormPrintingParams> GetFormPrintingMetadata(IFormInput formInput, int copies)
        {
            List<RF.API.Core.ViewModels.FormPrintingParams> result = new List<RF.API.Core.ViewModels.FormPrintingParams>();
            result.Add(new FormInvoiceParams(formInput.Id)
            {
                NoOfCopies = copies,
                InvoiceStatus = this.GetFormInvoiceStatus(formInput),
                InvoiceType = this.GetFormInvoiceType(formInput)
            });
            return result;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Invoices, quotes and sales orders share one parameter type and differ only by this
        /// status. Any other IFormInput type throws ArgumentException, so a wrong input fails
        /// before any parameters are returned.
        /// </summary>
        private FormInvoiceStatus GetFormInvoiceStatus(IFormInput formInput)
        {
            if (formInput is InvoiceFormInput)
            {
                return FormInvoiceStatus.Invoice;
            }       
            else if (formInput is QuoteFormInput)
            {
                return FormInvoiceStatus.Quote;
            }
            else if (formInput is SalesOrderFormInput)
            {
                return FormInvoiceStatus.SalesOrder;
            }
                     else
            {
                throw new ArgumentException("Invalid argument type: formInput");
            }
        }

        private FormInvoiceType GetFormInvoiceType(IFormInput formInput)
        {
            FormInvoiceType result;

            // Matching ignores case, so a SubCategory of "item" matches Item. Numeric strings also
            // parse. A null or unrecognised SubCategory falls back to Item instead of failing.
            if (Enum.TryParse<FormInvoiceType>(formInput.SubCategory, true, out result))
            {
                return result;
            }

            return FormInvoiceType.Item;
        }

        #endregion

    }
}
