/*
 * Drives PayEmployeeTemplateContainerTypedWireServiceFacade against a PayrollServer whose store
 * holds one employee, Ann, with three standard pay lines: wages 1500, tax 310 and superannuation
 * expense 172.5. The tests load her template container and process it with and without a valid
 * employee. They also update her payment method and bank allocations and build the journal for her
 * pay. Each result is read back through the facade or the server's Store.
 */
namespace Brivodex.Tests.Part006
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using PayrollTypedWireServer;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.API.Entities;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.ApplicationServices.Container.API;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayEmployeeTemplate;
    using Xunit;

    /// <summary>
    /// Paying one employee through the pay employee template facade and the payroll stand-in.
    /// </summary>
    public class PayEmployeeTemplateTests
    {
        private readonly PayrollServer _server = new PayrollServer();
        private readonly PayEmployeeTemplateContainerTypedWireServiceFacade _facade;
        private readonly int _ann;

        public PayEmployeeTemplateTests()
        {
            _facade = new PayEmployeeTemplateContainerTypedWireServiceFacade(new CompanyFile(new Application(), null), new PayEmployeeTemplateContainerClient(_server.CreateChannelFactory()));
            // AddEmployee returns the stored employee; only its Id is kept, and the tests pass it
            // to GetCompositeObjectById to load her template.
            _ann = _server.Store.AddEmployee(PayLines.Of<IEmployeePaymentTemplateLine>(1500), PayLines.Of<IEmployeePaymentTemplateTaxLine>(310), PayLines.Of<IEmployeePaymentTemplateSuperannuationExpenseLine>(172.5m)).Id;
        }

        [Fact]
        public void EmployeesPayIsProcessedWithItsJobAllocations()
        {
            IPayEmployeeTemplateContainer container = _facade.GetCompositeObjectById(new IObjectSetVersion[0], _ann).ObjectContainer;
            // Lines[0] is the wages line, the first one passed to AddEmployee.
            IEmployeePaymentTemplateFinancialLine wages = (IEmployeePaymentTemplateFinancialLine)container.EmployeePaymentTemplate.Lines[0];
            IEmployeePaymentTemplateFinancialLineJobAllocation job = ARLiveDynamicType<IEmployeePaymentTemplateFinancialLineJobAllocation>.NewInstance();
            ((Amount)job.Amount).Value = 1000;
            // A 1000 allocation against the 1500 wages; both values are expected back unchanged
            // after processing.
            wages.JobAllocationList.Add(job);

            IEnumerable<IValidationResult> results;
            bool processed = _facade.ProcessContainer(container, out results);

            Assert.True(processed);
            Assert.Empty(results);
            IEmployeePaymentTemplate template = container.EmployeePaymentTemplate;
            // Processing saved the template: it is no longer new, and it is the only template in
            // the store.
            Assert.False(template.IsNew);
            Assert.Equal(template.Id, _server.Store.All<IEmployeePaymentTemplate>().Single().Id);
            Assert.NotNull(container.EmployeePaymentEventForTemplate);
            // No payment date was set, yet the processed container carries today's date.
            Assert.Equal(DateTime.Today, container.PaymentDate);
            // The line is taken again from the template after processing, and its wages and
            // allocation amounts must match what was sent.
            wages = (IEmployeePaymentTemplateFinancialLine)template.Lines[0];
            Assert.Equal(1500m, wages.Amount.Value);
            Assert.Equal(1000m, wages.JobAllocationList.Single().Amount.Value);
        }

        [Fact]
        public void PayOfNoEmployeeIsStoppedAndLeftAsItWas()
        {
            // A new container names no employee, which is the failure case.
            IPayEmployeeTemplateContainer container = _facade.GetCompositeObjectNewContainer(new IObjectSetVersion[0]).ObjectContainer;

            IEnumerable<IValidationResult> results;
            bool processed = _facade.ProcessContainer(container, out results);

            Assert.False(processed);
            IValidationResult result = Assert.Single(results);
            // PropertyName and Code are joined so one comparison checks both.
            Assert.Equal("EmployeeId NotFound", result.PropertyName + " " + result.Code);
            Assert.Same(container.EmployeePaymentTemplate, result.BusinessObject);
            // The refused process leaves the template new and the store without any template.
            Assert.True(container.EmployeePaymentTemplate.IsNew);
            Assert.Empty(_server.Store.All<IEmployeePaymentTemplate>());
        }

        [Theory]
        [InlineData(PayMethod.Electronic, 1)]
        [InlineData(PayMethod.Cash, 0)]
        public void BankAllocationsAreKeptForElectronicPay(PayMethod payMethod, int allocations)
        {
            IEmployeePaymentTemplateAllocation allocation = ARLiveDynamicType<IEmployeePaymentTemplateAllocation>.NewInstance();
            allocation.BankingDetails = ARLiveDynamicType<IBankingDetails>.NewInstance();

            // Key 2 maps to null; the electronic case still counts one allocation, and every kept
            // allocation must have banking details.
            _facade.UpdateEmployeePaymentDetails(_ann, payMethod, new Dictionary<int, IEmployeePaymentTemplateAllocation> { { 1, allocation }, { 2, null } });

            IEmployeePaymentTemplate template = _facade.GetCompositeObjectById(new IObjectSetVersion[0], _ann).ObjectContainer.EmployeePaymentTemplate;
            Assert.Equal(allocations, template.EmployeePaymentTemplateAllocations.Count);
            Assert.All(template.EmployeePaymentTemplateAllocations.Values, a => Assert.NotNull(a.BankingDetails));
        }

        [Fact]
        public void JournalRecapBalancesAndItsLinesKnowTheirJournal()
        {
            IPayEmployeeTemplateContainer container = _facade.GetCompositeObjectById(new IObjectSetVersion[0], _ann).ObjectContainer;

            IJournalTransaction journal = _facade.GetEmployeePaymentJournalTransaction(container);

            // Wages 1500 and superannuation 172.5 come out positive and tax 310 negative; the last
            // line balances them: 1500 - 310 + 172.5 = 1362.5, so it is -1362.5 and the four lines
            // sum to zero.
            Assert.Equal(new[] { 1500m, -310m, 172.5m, -1362.5m }, journal.JournalLines.Select(line => line.Amount));
            Assert.All(journal.JournalLines, line => Assert.Same(journal, line.JournalParent));
        }
    }
}
