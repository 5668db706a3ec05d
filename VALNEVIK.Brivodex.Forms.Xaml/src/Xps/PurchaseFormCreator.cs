/*
 * Builds the printing parameters for purchase forms as a single FormPurchaseParams entry for the
 * input's Id. The entry holds the copy count, a status chosen from the input's runtime type and a
 * purchase type parsed from its SubCategory. Only this metadata step is overridden from
 * FormCreator.
 */
using System;
using System.Collections.Generic;

using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Forms;
using VALNEVIK.Brivodex.RF.API.FormTemplates.Parameters.Invoices;

namespace VALNEVIK.Brivodex.Forms.Xaml.Xps
{

    public class PurchaseFormCreator : FormCreator
    {
        #region Constructors

        public PurchaseFormCreator(ICompanyFile companyFile)
            : base(companyFile)
        {
        }

        #endregion

        #region Protected Members

        protected override IEnumerable<RF.API.Core.ViewModels.FormPrintingParams> GetFormPrintingMetadata(IFormInput formInput, int copies)
        {
            List<RF.API.Core.ViewModels.FormPrintingParams> result = new List<RF.API.Core.ViewModels.FormPrintingParams>();
            result.Add(new FormPurchaseParams(formInput.Id)
            {
                NoOfCopies = copies,
                PurchaseStatus = this.GetFormPurchaseStatus(formInput),
                PurchaseType = this.GetFormPurchaseType(formInput)
            });
            return result;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Purchase orders map to Orders and bills to Bills. Any other input type throws
        /// ArgumentException; an invoice input passed to this creator is one such case.
        /// </summary>
        private FormPurchaseStatus GetFormPurchaseStatus(IFormInput formInput)
        {

            if (formInput is PurchaseOrderFormInput)
            {
                return FormPurchaseStatus.Orders;
            }
            else if (formInput is BillFormInput)
            {
                return FormPurchaseStatus.Bills;
            }
            else
            {
                throw new ArgumentException("Invalid argument type: formInput");
            }
        }

        private FormPurchaseType GetFormPurchaseType(IFormInput formInput)
        {
            FormPurchaseType result;

            // Matching ignores case. When SubCategory is null or names no FormPurchaseType member,
            // the type defaults to Item.
            if (Enum.TryParse<FormPurchaseType>(formInput.SubCategory, true, out result))
            {
                return result;
            }

            return FormPurchaseType.Item;
        }

        #endregion

    }


}
