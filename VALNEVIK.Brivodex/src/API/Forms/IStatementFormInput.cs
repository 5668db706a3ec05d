using System;

namespace VALNEVIK.Brivodex.API.Forms
{
    /// <summary>
    /// A customer statement; the id is the customer's card.
    /// </summary>
    public interface IStatementFormInput : IFormInput
    {
        DateTime ToDate { get; }

        bool AddFinanceChargesToAmountDue { get; }
    }
}
