// Stand-in for the payroll service's company file data that pay runs use: the employees with their
// standard pay, the pay run in progress and its saved document, the company's Single Touch Payroll
// registration, preferences and custom lists.
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun;

namespace PayrollTypedWireServer
{
    public sealed partial class PayrollStore
    {
        /// <summary>
        /// The payroll details of the employees (their card and standard pay) by employee id.
        /// </summary>
        public IDictionary<int, IEmployeePayrollDetailProjection> EmployeePayrollDetails { get; } = new Dictionary<int, IEmployeePayrollDetailProjection>();

        /// <summary>
        /// The pay run started and not yet processed; null when there is none.
        /// </summary>
        public IPayRunContainer ActivePayRun { get; set; }

        /// <summary>
        /// The pay run document saved last; null when there is none.
        /// </summary>
        public PayRunContainerCompositeDto PayRunDocument { get; set; }

        /// <summary>
        /// The pays recorded in pay runs, as (pay run id, employee id).
        /// </summary>
        public ISet<Tuple<int, int>> PayRunPays { get; } = new HashSet<Tuple<int, int>>();

        public bool IsStpRegistered { get; set; }

        public ICompanyPreferences CompanyPreferences { get; set; }

        public IList<ICustomList> CustomLists { get; } = new List<ICustomList>();

        /// <summary>
        /// Keeps a new employee card with the lines each of its pays starts from.
        /// </summary>
        public ICard AddEmployee(params IEmployeePaymentTemplateLineBase[] standardPay)
        {
            ICard card = Insert(ARLiveDynamicType<ICard>.NewOrderedInstance());
            IEmployeePayrollDetailProjection detail = ARLiveDynamicType<IEmployeePayrollDetailProjection>.NewOrderedInstance();
            Wire.Set(detail, nameof(detail.Employee), card);
            detail.StandardPay = new List<IEmployeePaymentTemplateLineBase>(standardPay);
            EmployeePayrollDetails.Add(card.Id, detail);
            return card;
        }
    }
}
