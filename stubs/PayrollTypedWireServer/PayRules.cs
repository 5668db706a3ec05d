// Stand-in for the payroll service's pay rules: a pay is its template's lines (in its journal wages
// and expenses are debits, tax and deductions credits), a line's amount may not be negative and the
// employee paid must be on file.
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Projections;

namespace PayrollTypedWireServer
{
    public static class PayRules
    {
        public static decimal Amount(IEmployeePaymentTemplateLineBase line)
        {
            IEmployeePaymentTemplateFinancialLine financial = line as IEmployeePaymentTemplateFinancialLine;
            return financial?.Amount == null ? 0 : financial.Amount.Value;
        }

        public static IEnumerable<IValidationResult> Line(IEmployeePaymentTemplateLineBase line)
        {
            if (Amount(line) < 0)
            {
                yield return PayrollRules.Result(Severity.Error, "Amount", "Negative");
            }
        }

        public static IEnumerable<IValidationResult> Template(PayrollStore store, IEmployeePaymentTemplate template)
        {
            IEnumerable<IValidationResult> employee = store.Get<ICard>(template.EmployeeId) == null
                ? new[] { PayrollRules.Result(Severity.Error, nameof(template.EmployeeId), "NotFound") }
                : Enumerable.Empty<IValidationResult>();
            return employee.Concat(template.Lines.Where(line => line != null).SelectMany(Line)).ToArray();
        }

        public static IEnumerable<IValidationResult> Parameters(IPayRunParameters parameters)
        {
            if (parameters?.Filter == null)
            {
                yield return PayrollRules.Result(Severity.Error, nameof(parameters.Filter), "Required");
            }
        }

        public static IEmployeePaymentTemplateLineBase NewLine(Type lineInterface, int payrollCategoryId, decimal amount)
        {
            var line = (IEmployeePaymentTemplateLineBase)Activator.CreateInstance(ARLiveDynamicTypeBuilder.GetOrderedType(lineInterface));
            line.PayrollCategoryId = payrollCategoryId;
            if (line is IEmployeePaymentTemplateFinancialLine financial)
            {
                financial.Amount.Value = amount;
            }

            return line;
        }

        /// <summary>
        /// The kind of line that pays a payroll category; null when no category has the id.
        /// </summary>
        public static Type LineKind(PayrollStore store, int payrollCategoryId)
        {
            IWagesPayrollCategory wages = store.Get<IWagesPayrollCategory>(payrollCategoryId);
            if (wages != null)
            {
                return wages.WageType == "Hourly" ? typeof(IEmployeePaymentTemplateHourlyWagesLine) : typeof(IEmployeePaymentTemplateLine);
            }

            return store.Get<IDeductionPayrollCategory>(payrollCategoryId) != null ? typeof(IEmployeePaymentTemplateDeductionLine)
                : store.Get<IExpensePayrollCategory>(payrollCategoryId) != null ? typeof(IEmployeePaymentTemplateExpenseLine)
                : store.Get<IEntitlementPayrollCategory>(payrollCategoryId) != null ? typeof(IEmployeePaymentTemplateEntitlementLine)
                : store.Get<ISuperannuationExpensePayrollCategory>(payrollCategoryId) != null ? typeof(IEmployeePaymentTemplateSuperannuationExpenseLine)
                : store.Get<ISuperannuationDeductionBeforeTaxPayrollCategory>(payrollCategoryId) != null ? typeof(IEmployeePaymentTemplateSuperannuationDeductionBeforeTaxLine)
                : store.Get<ISuperannuationDeductionAfterTaxPayrollCategory>(payrollCategoryId) != null ? typeof(IEmployeePaymentTemplateSuperannuationDeductionAfterTaxLine)
                : null;
        }

        /// <summary>
        /// A new pay of the employee: its standard pay lines and its bank allocations; null when the
        /// employee has no payroll details.
        /// </summary>
        public static IEmployeePaymentTemplate NewTemplate(PayrollStore store, int employeeId)
        {
            IEmployeePayrollDetailProjection detail;
            if (!store.EmployeePayrollDetails.TryGetValue(employeeId, out detail))
            {
                return null;
            }

            IEmployeePaymentTemplate template = ARLiveDynamicType<IEmployeePaymentTemplate>.NewOrderedInstance();
            template.EmployeeId = employeeId;
            Wire.Set(template, nameof(template.IsNew), true);
            foreach (IEmployeePaymentTemplateLineBase line in detail.StandardPay)
            {
                template.Lines.Add(NewLine(ARLiveDynamicTypeBuilder.GetInterface(line.GetType()), line.PayrollCategoryId, Amount(line)));
            }

            foreach (KeyValuePair<int, IEmployeePaymentTemplateAllocation> allocation in detail.Employee.PayAllocations)
            {
                template.EmployeePaymentTemplateAllocations.Add(allocation);
            }

            return template;
        }

        /// <summary>
        /// Keeps a processed pay; it is no longer new.
        /// </summary>
        public static IEmployeePaymentTemplate Record(PayrollStore store, IEmployeePaymentTemplate template)
        {
            Wire.Set(template, nameof(template.IsNew), false);
            return template.Id == 0 ? store.Insert(template) : store.Update(template);
        }

        /// <summary>
        /// The journal of a pay: wages and employer expenses are debits, tax and deductions credits,
        /// and the last line (the bank and what is payable) balances them.
        /// </summary>
        public static IJournalTransaction Journal(IEmployeePaymentTemplate template)
        {
            return Journal(template.Lines.Where(line => Kind(line) != null).Select(line => Kind(line) == "Tax" || Kind(line) == "Deduction" ? -Amount(line) : Amount(line)));
        }

        /// <summary>
        /// A journal of the amounts (debits positive) and a last line that balances them.
        /// </summary>
        public static IJournalTransaction Journal(IEnumerable<decimal> amounts)
        {
            List<IJournalLine> lines = amounts.Select(JournalLine).ToList();
            lines.Add(JournalLine(-lines.Sum(line => line.Amount)));
            IJournalTransaction journal = ARLiveDynamicType<IJournalTransaction>.NewOrderedInstance();
            Wire.Set(journal, nameof(journal.JournalLines), lines.ToArray());
            return journal;
        }

        /// <summary>
        /// Sends the pay events to the tax office (the stand-in drops them): they are no longer unsent.
        /// </summary>
        public static void Send(PayrollStore store, Func<IEmployeePayEvent, bool> which)
        {
            foreach (IEmployeePayEvent payEvent in store.All<IEmployeePayEvent>().Where(which))
            {
                store.Delete<IEmployeePayEvent>(payEvent.Id);
            }
        }

        private static IJournalLine JournalLine(decimal amount)
        {
            IJournalLine line = ARLiveDynamicType<IJournalLine>.NewOrderedInstance();
            line.Amount = amount;
            return line;
        }

        private static string Kind(IEmployeePaymentTemplateLineBase line)
        {
            if (line is IEmployeePaymentTemplateLine || line is IEmployeePaymentTemplateHourlyWagesLine)
            {
                return "Wages";
            }

            if (line is IEmployeePaymentTemplateTaxLine)
            {
                return "Tax";
            }

            if (line is IEmployeePaymentTemplateDeductionLine || line is IEmployeePaymentTemplateSuperannuationDeductionBeforeTaxLine || line is IEmployeePaymentTemplateSuperannuationDeductionAfterTaxLine)
            {
                return "Deduction";
            }

            return line is IEmployeePaymentTemplateExpenseLine || line is IEmployeePaymentTemplateSuperannuationExpenseLine ? "Expense" : null;
        }
    }
}
