/*
 * Inserts one wages category and one employment classification into an in-process payroll server
 * and reads each back, using two styles of API. The wages facade returns the saved item, or null,
 * and reports validation through an out parameter. The classification client returns an outcome
 * carrying Success, the results and the saved item. Each uses its own channel factory from the
 * same server. The exit code is 0 only when both inserts succeed.
 */
namespace Brivodex.Examples.Part006
{
    using System;
    using System.Collections.Generic;
    using PayrollTypedWireServer;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EmploymentClassification;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.WagesPayrollCategory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification;

    /// <summary>
    /// payroll-insert WAGES CLASSIFICATION: inserts a wages category and an employment
    /// classification of those names through the wages facade and the classification client into
    /// the payroll stand-in (in-memory, in this process) and reads them back.
    /// </summary>
    public static class PayrollInsertExample
    {
        public static int Run(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: payroll-insert WAGES CLASSIFICATION");
                return 2;
            }

            var server = new PayrollServer();
            // The company file has no product profile. It is only handed to the wages facade.
            ICompanyFile companyFile = new CompanyFile(new Application(), null);
            var wagesCategories = new WagesPayrollCategoryTypedWireServiceFacade(companyFile, new WagesPayrollCategoryClient(server.CreateChannelFactory()));
            var classifications = new EmploymentClassificationClient(server.CreateChannelFactory());

            // The two system wages categories are read and printed before anything is inserted.
            foreach (IWagesPayrollCategory system in new[] { wagesCategories.GetSystemHourlyWages(), wagesCategories.GetSystemSalaryWages() })
            {
                Console.WriteLine("System wages category {0}: {1} ({2})", system.Id, system.Name, system.WageType);
            }

            IWagesPayrollCategory wages = wagesCategories.GetNewItem();
            wages.Name = args[0];
            // Only the name comes from the arguments; the wage type is always Hourly.
            wages.WageType = "Hourly";
            IEnumerable<IValidationResult> results;
            IWagesPayrollCategory savedWages = wagesCategories.InsertItem(wages, out results);
            Print(results, "wages category");
            // A null return means the insert saved nothing, and the results printed above give the
            // reasons. The read-back happens only otherwise.
            if (savedWages != null)
            {
                IWagesPayrollCategory read = wagesCategories.GetItemById(savedWages.Id);
                Console.WriteLine("Wages category {0}: {1} ({2})", read.Id, read.Name, read.WageType);
            }

            IEmploymentClassification classification = classifications.GetNewItem();
            classification.Description = args[1];
            ValidationOutcomeDto outcome = classifications.InsertItemWithValidation(classification);
            Print(outcome.ValidationResults, "employment classification");
            // Success decides the read-back. SavedItem is dereferenced only when Success is true.
            if (outcome.Success)
            {
                IEmploymentClassification read = classifications.GetItemById(outcome.SavedItem.Id);
                Console.WriteLine("Employment classification {0}: {1}", read.Id, read.Description);
            }

            return savedWages != null && outcome.Success ? 0 : 1;
        }

        /// <summary>
        /// Prints one line per result, tagged with the kind of item. An empty sequence prints
        /// nothing.
        /// </summary>
        private static void Print(IEnumerable<IValidationResult> results, string kind)
        {
            foreach (IValidationResult result in results)
            {
                Console.WriteLine("{0}: {1} {2} ({3})", result.Severity, result.PropertyName, result.Code, kind);
            }
        }
    }
}
