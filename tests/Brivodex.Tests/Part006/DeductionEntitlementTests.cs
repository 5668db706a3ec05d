/*
 * Exercises the deduction and entitlement payroll category facades against a PayrollServer. A new
 * container comes from the container facade, is filled in and sent back through ProcessContainer.
 * The result is then read back through the entity facade and the server's Store. xUnit builds a
 * new class instance for each test, so each test starts with its own server and store. Every
 * client in a test takes its channel factory from that one server, so the container facade and the
 * entity facade see the same saved data.
 */
namespace Brivodex.Tests.Part006
{
    using System.Collections.Generic;
    using System.Linq;
    using PayrollTypedWireServer;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.ApplicationServices.Container.API;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EntitlementPayrollCategory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.WagesPayrollCategory;
    using Xunit;

    /// <summary>
    /// Deduction and entitlement payroll categories and their containers through
    /// their facades and the payroll stand-in.
    /// </summary>
    public class DeductionEntitlementTests
    {
        /// <summary>
        /// One server per test instance; every client created below draws its channel factory from
        /// it, so all of them read and write the same store.
        /// </summary>
        private readonly PayrollServer _server = new PayrollServer();
        private readonly ICompanyFile _companyFile = new CompanyFile(new Application(), null);

        [Fact]
        public void DeductionIsSavedThroughItsContainerAndReadBack()
        {
            var containers = new DeductionPayrollCategoryContainerTypedWireServiceFacade(_companyFile, new DeductionPayrollCategoryContainerClient(_server.CreateChannelFactory()));
            var deductions = new DeductionPayrollCategoryTypedWireServiceFacade(_companyFile, new DeductionPayrollCategoryClient(_server.CreateChannelFactory()));
            // GetCompositeObjectNewContainer(null) returns an unsaved container. The Id is read
            // only after ProcessContainer, which writes the saved Id back into this same object.
            IDeductionPayrollCategoryContainer container = containers.GetCompositeObjectNewContainer(null).ObjectContainer;
            container.DeductionPayrollCategory.Name = "Union Fees";
            container.DeductionPayrollCategory.LimitPayrollCategory = deductions.GetNewDeductionLimitPayrollCategoryRef();
            // Employee 4 is queued for linking, and the assertion after processing expects this
            // list to be emptied once the link is applied.
            container.AddLinkedEmployees = new List<int> { 4 };

            IEnumerable<IValidationResult> results;
            Assert.True(containers.ProcessContainer(container, out results));

            int id = container.DeductionPayrollCategory.Id;
            Assert.Empty(container.AddLinkedEmployees);
            Assert.Equal("Union Fees", deductions.GetItemById(id).Name);
            Assert.NotNull(deductions.GetItemById(id).LimitPayrollCategory);
            // The UID read through the facade must equal the one held in the server's store for
            // the same Id.
            Assert.Equal(_server.Store.Get<IDeductionPayrollCategory>(id).UID, deductions.GetItemById(id).UID);
            Assert.Equal("Union Fees", containers.GetCompositeObjectById(null, id).ObjectContainer.DeductionPayrollCategory.Name);
            // Only one deduction exists, so id + 1 names nothing and the container facade returns
            // null rather than throwing.
            Assert.Null(containers.GetCompositeObjectById(null, id + 1));
            Assert.True(deductions.DeleteItem(id, out results));
        }

        [Fact]
        public void EntitlementIsSavedThroughItsContainerWithItsExemptions()
        {
            var containers = new EntitlementPayrollCategoryContainerTypedWireServiceFacade(_companyFile, new EntitlementPayrollCategoryContainerClient(_server.CreateChannelFactory()));
            var entitlements = new EntitlementPayrollCategoryTypedWireServiceFacade(_companyFile, new EntitlementPayrollCategoryClient(_server.CreateChannelFactory()));
            // The system salary wages category is the value expected below as the one allowable
            // exemption.
            int salary = new WagesPayrollCategoryTypedWireServiceFacade(_companyFile, new WagesPayrollCategoryClient(_server.CreateChannelFactory())).GetSystemSalaryWages().Id;
            IEntitlementPayrollCategoryContainer container = containers.GetCompositeObjectNewContainer(null).ObjectContainer;
            container.PayrollCategory.Name = "Annual Leave Accrual";
            container.PayrollCategory.CalculationBasisPayrollCategory = entitlements.GetNewCalculationBasisPayrollCategoryRef();
            var exempt = entitlements.GetNewExemptionPayrollCategoryRef();
            // Single() also requires exactly one allowable exemption; its category Id is copied
            // into the new exemption reference.
            exempt.PayrollCategoryId = entitlements.GetAllAllowableExemptions().Single().PayrollCategoryId;
            container.PayrollCategory.ExemptPayrollCategories.Add(exempt);
            // Employee 9 is both added and removed, so after processing only employee 2 is
            // selected.
            container.AddLinkedEmployees = new[] { 2, 9 };
            container.RemoveLinkedEmployees = new[] { 9 };

            // This overload has no validation out parameter; the assertions check the container it
            // updated in place.
            containers.ProcessContainer(container);

            Assert.Equal(new[] { 2 }, container.SelectedEmployees);
            // Three rules are expected on the processed container even though none were set here,
            // so they come from the server.
            Assert.Equal(3, container.EntitlementPayrollCategoryRules.Count());
            IEntitlementPayrollCategory read = entitlements.GetItemById(container.PayrollCategory.Id);
            Assert.Equal(salary, read.ExemptPayrollCategories.Single().PayrollCategoryId);
            // Validating only Name on the read-back entity gives no results, since the name was
            // set before saving.
            Assert.Empty(entitlements.Validate(read, new[] { "Name" }));
        }
    }
}
