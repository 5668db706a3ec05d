/*
 * Holds one employee payment. Its settable members are the payment template, the payment event for
 * that template, and the pay run DTO. Its get-only members are addresses keyed by int, the payment
 * date, the pay period start and end, and the number of pay periods.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IPayEmployeeTemplateContainer : IObjectContainer
    {
        IEmployeePaymentTemplate EmployeePaymentTemplate { get; set; }
        IEmployeePaymentEvent EmployeePaymentEventForTemplate { get; set; }
        /// <summary>
        /// Written fully qualified to select the DTO IPayRun.
        /// </summary>
        VALNEVIK.Brivodex.API.DTO.IPayRun PayRun { get; set; }
        IDictionary<int, IAddress> Addresses { get; }
        DateTime PaymentDate { get; }
        DateTime PayPeriodStart { get; }
        DateTime PayPeriodEnd { get; }
        int NumberOfPayPeriods { get; }
    }
}
