/*
 * Groups an employee payment template with the payment event made for it and the pay run it
 * belongs to. It also holds the payment date, the start and end of the pay period, and the number
 * of pay periods. Every value is settable.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    public class PayEmployeeTemplateContainer : IPayEmployeeTemplateContainer
    {
        public IEmployeePaymentTemplate EmployeePaymentTemplate { get; set; }

        public IEmployeePaymentEvent EmployeePaymentEventForTemplate { get; set; }

        public VALNEVIK.Brivodex.API.DTO.IPayRun PayRun { get; set; }

        /// <summary>
        /// Addresses are keyed by an int id.
        /// </summary>
        public IDictionary<int, IAddress> Addresses { get; set; }

        public DateTime PaymentDate { get; set; }

        public DateTime PayPeriodStart { get; set; }

        public DateTime PayPeriodEnd { get; set; }

        public int NumberOfPayPeriods { get; set; }
    }
}
