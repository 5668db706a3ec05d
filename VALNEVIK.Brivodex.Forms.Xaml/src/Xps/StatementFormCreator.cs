/*
 * Builds the printing parameters for statements as one FormStatementParams entry. The common
 * fields come from IStatementFormInput, and extra fields are filled only when the input also
 * implements the activity or invoice statement interfaces. Fields for an interface the input does
 * not implement stay at their FormStatementParams defaults.
 */
using System.Collections.Generic;

using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Forms;
using VALNEVIK.Brivodex.RF.API.FormTemplates.Parameters.Statements;


namespace VALNEVIK.Brivodex.Forms.Xaml.Xps
{

    public class StatementFormCreator : FormCreator
    {
        #region Constructors

        public StatementFormCreator(ICompanyFile companyFile)
            : base(companyFile)
        {
        }

        #endregion

        #region Protected Members

        protected override IEnumerable<RF.API.Core.ViewModels.FormPrintingParams> GetFormPrintingMetadata(IFormInput formInput, int copies)
        {
            // This is a direct cast, so an input that is not an IStatementFormInput throws
            // InvalidCastException here.
            var statementFormInput = (IStatementFormInput)formInput;
            var parms = new FormStatementParams(formInput.Id)
            {
                NoOfCopies = copies,
                ToDate = statementFormInput.ToDate,
                AddFinanceChargesToAmountDue = statementFormInput.AddFinanceChargesToAmountDue
            };

            // This check runs independently of the invoice-statement branch below, so an input
            // implementing both interfaces gets the start date and both invoice flags.
            var activityStatementFormInput = formInput as IActivityStatementFormInput;
            if (activityStatementFormInput != null)
            {
                parms.FromDate = activityStatementFormInput.FromDate;
            }

            var invoiceStatementFormInput = formInput as IInvoiceStatementFormInput;
            if (invoiceStatementFormInput != null)
            {
                parms.IncludeInvoicesUpToStatementDate = invoiceStatementFormInput.IncludeInvoicesUpToStatementDate;
                parms.ItemizedPaymentDetailsForEachInvoice = invoiceStatementFormInput.ItemizedPaymentDetailsForEachInvoice;
            }

            return new List<RF.API.Core.ViewModels.FormPrintingParams>
                                  {
                                      parms
                                  };
        }

        #endregion

    }
}
