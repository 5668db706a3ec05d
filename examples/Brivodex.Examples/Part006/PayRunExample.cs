/*
 * Drives a whole pay run against an in-process payroll server. It seeds one employee per WAGES TAX
 * pair, starts a pay run, processes the employees' payments, declares the run for Single Touch
 * Payroll and reads the recorded run back. Each client gets its own channel factory from the same
 * server object, so all of them work on its one store. Validation problems from processing and
 * from declaring are printed. The exit code is 1 if either step reported any, otherwise 0.
 */
namespace Brivodex.Examples.Part006
{
    using System;
    using System.Globalization;
    using System.Linq;
    using PayrollTypedWireServer;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.API.DTO;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.ApplicationServices.Container.API;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SingleTouchPayroll;

    /// <summary>
    /// pay-run WAGES TAX [WAGES TAX ...]: pays an employee for each pair (its standard pay: the wages
    /// and the tax withheld) in a pay run through the typed-wire clients and the payroll stand-in
    /// (in-memory, in this process) and declares it to the tax office.
    /// </summary>
    public static class PayRunExample
    {
        public static int Run(string[] args)
        {
            // Arguments must come in pairs. For example, "1000 200" is one employee, while "1000
            // 200 500" is rejected with exit code 2.
            if (args.Length == 0 || args.Length % 2 != 0)
            {
                Console.Error.WriteLine("usage: pay-run WAGES TAX [WAGES TAX ...]");
                return 2;
            }

            var server = new PayrollServer();
            for (int i = 0; i < args.Length; i += 2)
            {
                // args[i] becomes the wages line and args[i + 1] the tax line. Amounts are parsed
                // with the invariant culture, so a point marks decimals.
                server.Store.AddEmployee(Line<IEmployeePaymentTemplateLine>(args[i]), Line<IEmployeePaymentTemplateTaxLine>(args[i + 1]));
            }

            var launch = new ProcessPayrollLaunchClient(server.CreateChannelFactory());
            var payRuns = new PayRunContainerClient(server.CreateChannelFactory());
            var payments = new ProcessEmployeePaymentsClient(server.CreateChannelFactory());
            // The company is marked as registered for Single Touch Payroll before the readiness
            // check and the declaration below.
            new SingleTouchPayrollContainerClient(server.CreateChannelFactory()).UpdateIsStpRegisteredCompanyPropertyService(true);
            Console.WriteLine("Ready for Single Touch Payroll: {0}", launch.GetIsStpPreviousBmsIdReady(Environment.UserName));

            // The container, its parameters and its filter are created empty. Only the nesting is
            // filled in, so the run starts with whatever defaults these new instances carry.
            IStartPayRunContainer start = ARLiveDynamicType<IStartPayRunContainer>.NewInstance();
            start.PayRunParameters = ARLiveDynamicType<IPayRunParameters>.NewInstance();
            start.PayRunParameters.Filter = ARLiveDynamicType<IPayRunFilter>.NewInstance();
            // No object-set versions are passed. ObjectContainer holds the started run and its
            // employee payment templates.
            IPayRunContainer payRun = payRuns.StartPayRun(new IObjectSetVersion[0], start).ObjectContainer;
            Console.WriteLine("Pay run {0}: {1} employees", payRun.PayRun.Id, payRun.EmployeePaymentTemplates.Count);

            IProcessEmployeePaymentsContainer container = ARLiveDynamicType<IProcessEmployeePaymentsContainer>.NewInstance();
            container.PayRun = payRun.PayRun;
            // The started run's templates are passed back unchanged, so the payments processed are
            // those of the seeded employees.
            container.EmployeePaymentTemplates = payRun.EmployeePaymentTemplates;
            IProcessEmployeePaymentsContainerResult result = payments.ProcessEmployeePayments(container);
            foreach (IValidationResult problem in result.ValidationResults)
            {
                Console.WriteLine("{0}: {1} {2}", problem.Severity, problem.PropertyName, problem.Code);
            }

            Console.WriteLine("Pays recorded: {0}", result.PayRunSummary.Count());

            IDeclareStpPayRunContainer declare = ARLiveDynamicType<IDeclareStpPayRunContainer>.NewInstance();
            declare.PayRunId = payRun.PayRun.Id;
            // The results are materialised once so the same array can be printed, counted for the
            // status line and tested for the exit code.
            IValidationResult[] declared = payRuns.DeclareStpPayRun(declare).ToArray();
            foreach (IValidationResult problem in declared)
            {
                Console.WriteLine("{0}: {1} {2}", problem.Severity, problem.PropertyName, problem.Code);
            }

            var recorded = new PayRunClient(server.CreateChannelFactory()).GetItemById(payRun.PayRun.Id);
            // An ActivePayRunId of 0 is shown as "processed", and an empty declaration result as
            // "declared to the tax office".
            Console.WriteLine("Pay run {0} {1}, {2}; unsent pay events: {3}", recorded.Id, payRuns.GetPayRunStatus().ActivePayRunId == 0 ? "processed" : "in progress", declared.Length == 0 ? "declared to the tax office" : "not declared", payments.GetUnsentPayEvents().Length);
            return result.ValidationResults.Any() || declared.Length > 0 ? 1 : 0;
        }

        /// <summary>
        /// Creates an ordered dynamic instance of the line type and sets its amount. A non-numeric
        /// amount throws FormatException, which escapes Run.
        /// </summary>
        private static T Line<T>(string amount) where T : class, IEmployeePaymentTemplateFinancialLine
        {
            T line = ARLiveDynamicType<T>.NewOrderedInstance();
            line.Amount.Value = decimal.Parse(amount, CultureInfo.InvariantCulture);
            return line;
        }
    }
}
