/*
 * Activity statement input: adds a from and to date and a finance-charges flag to the form input.
 */
using System;

namespace VALNEVIK.Brivodex.API.Forms
{
    public class ActivityStatementFormInput : FormInput, IActivityStatementFormInput
    {
        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public bool AddFinanceChargesToAmountDue { get; set; }
    }
}
