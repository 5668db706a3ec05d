/*
 * Saves, reads, deletes and validates expense payroll categories through their facades, and checks
 * how the contract adapters copy a wages category, all against an in-process payroll server. The
 * item facade and the container facade each get their own channel factory from the same server, so
 * what one saves the other can read. Saving goes through ProcessContainer, which reports success
 * and a list of validation results; the tests check both, and also the state the container is left
 * in. The adapter test builds dynamic instances directly and needs no server.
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
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.API.ValueObjects;
    using VALNEVIK.Brivodex.ApplicationServices.Container.API;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory.Adapter;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EntitlementPayrollCategory.Adapter;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.ExpensePayrollCategory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.ExpensePayrollCategory.Adapter;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.WagesPayrollCategory;
    using Xunit;

    /// <summary>
    /// Expense payroll categories and their editor container through their facades and the
    /// payroll stand-in.
    /// </summary>
    public class ExpensePayrollCategoryTests
    {
        /// <summary>
        /// xUnit makes a new instance of this class for each test, so each test gets its own server
        /// and sees no categories saved by other tests.
        /// </summary>
        private readonly PayrollServer _server = new PayrollServer();
        private readonly ICompanyFile _companyFile = new CompanyFile(new Application(), null);
        private readonly ExpensePayrollCategoryTypedWireServiceFacade _facade;
        private readonly ExpensePayrollCategoryContainerTypedWireServiceFacade _containers;

        public ExpensePayrollCategoryTests()
        {
            // Both facades share the company file and the server, which lets the container tests
            // read back through _facade what _containers saved.
            _facade = new ExpensePayrollCategoryTypedWireServiceFacade(_companyFile, new ExpensePayrollCategoryClient(_server.CreateChannelFactory()));
            _containers = new ExpensePayrollCategoryContainerTypedWireServiceFacade(_companyFile, new ExpensePayrollCategoryContainerClient(_server.CreateChannelFactory()));
        }

        [Fact]
        public void ContainerSavesTheCategoryWithItsExemptionsAndEmployees()
        {
            // The system hourly wages category is read only to compare its Id with the saved
            // exemption.
            IWagesPayrollCategory hourly = new WagesPayrollCategoryTypedWireServiceFacade(_companyFile, new WagesPayrollCategoryClient(_server.CreateChannelFactory())).GetSystemHourlyWages();
            IExpensePayrollCategoryContainer container = _containers.GetCompositeObjectNewContainer(Enumerable.Empty<IObjectSetVersion>()).ObjectContainer;
            container.PayrollCategory.Name = "Employer Uniforms";
            container.PayrollCategory.CalculationBasisPayrollCategory = _facade.GetNewExpenseCalculationBasisPayrollCategoryRef();
            IExpenseExemptPayrollCategoryRef exempt = _facade.GetNewExpenseExemptPayrollCategoryRef();
            // Single asserts that the server offers exactly one allowable exemption; the Id check
            // further down shows it is the hourly wages category.
            exempt.PayrollCategoryId = _facade.GetAllAllowableExemptions().Single().PayrollCategoryId;
            container.PayrollCategory.ExemptWagesPayrollCategories.Add(exempt);
            // Employees are given as 7, 5 so the test can show that SelectedEmployees comes back
            // sorted.
            container.AddLinkedEmployees = new[] { 7, 5 };

            IEnumerable<IValidationResult> results;
            // Success is a true result together with an empty list of results.
            Assert.True(_containers.ProcessContainer(container, out results));

            Assert.Empty(results);
            Assert.Equal(new[] { 5, 7 }, container.SelectedEmployees);
            // The save gives the category an Id, which is used here to read it back through the
            // other facade.
            IExpensePayrollCategory read = _facade.GetItemById(container.PayrollCategory.Id);
            Assert.Equal("Employer Uniforms", read.Name);
            Assert.NotNull(read.CalculationBasisPayrollCategory);
            Assert.Contains(exempt, read.ExemptWagesPayrollCategories);
            Assert.Equal(hourly.Id, read.ExemptWagesPayrollCategories.Single().PayrollCategoryId);
            IExpensePayrollCategoryContainer loaded = _containers.GetCompositeObjectById(Enumerable.Empty<IObjectSetVersion>(), read.Id).ObjectContainer;
            Assert.Equal(new[] { 5, 7 }, loaded.SelectedEmployees);
            // The loaded container is expected to carry three expense rules, although the test set
            // none.
            Assert.Equal(3, loaded.ExpensePayrollCategoryRules.Count());
        }

        [Fact]
        public void RepliedWagesCategoryKeepsItsWageTypeAndExemptions()
        {
            // NewOrderedInstance makes a bare dynamic instance, so only WageType and the one
            // exemption are set on it.
            IWagesPayrollCategory wages = ARLiveDynamicType<IWagesPayrollCategory>.NewOrderedInstance();
            wages.WageType = "Hourly";
            wages.ExemptPayrollCategories.Add(ARLiveDynamicType<IWagesExemptPayrollCategoryRef>.NewOrderedInstance());
            IExpensePayrollCategoryContainer expense = ARLiveDynamicType<IExpensePayrollCategoryContainer>.NewOrderedInstance();
            expense.LimitPayrollCategory = wages;
            IDeductionPayrollCategoryContainer deduction = ARLiveDynamicType<IDeductionPayrollCategoryContainer>.NewOrderedInstance();
            deduction.WagesPayrollCategory = wages;
            IEntitlementPayrollCategoryContainer entitlement = ARLiveDynamicType<IEntitlementPayrollCategoryContainer>.NewOrderedInstance();
            // The entitlement container gets its wages category through Wire.Set rather than
            // through the property setter.
            Wire.Set(entitlement, nameof(entitlement.WagesPayrollCategory), wages);

            foreach (IWagesPayrollCategory read in new[]
            {
                (IWagesPayrollCategory)ExpensePayrollCategoryContainerContractAdapter.ApplyWire(expense).LimitPayrollCategory,
                DeductionPayrollCategoryContainerContractAdapter.ApplyWire(deduction).WagesPayrollCategory,
                EntitlementPayrollCategoryContainerContractAdapter.ApplyWire(entitlement).WagesPayrollCategory
            })
            {
                // Each adapter must give back an object of a different type from the one passed
                // in, while the wage type and the exemption still come through.
                Assert.IsNotType(wages.GetType(), read);
                Assert.Equal("Hourly", read.WageType);
                Assert.Single(read.ExemptPayrollCategories);
            }
        }

        [Fact]
        public void ContainerWithAnInvalidCategoryIsNotSavedAndKeepsItsState()
        {
            // A null set of versions is accepted here, just as an empty one is in the first test.
            IExpensePayrollCategoryContainer container = _containers.GetCompositeObjectNewContainer(null).ObjectContainer;
            container.AddLinkedEmployees = new[] { 3 };

            IEnumerable<IValidationResult> results;
            // The category has no name, so saving fails.
            Assert.False(_containers.ProcessContainer(container, out results));

            IValidationResult result = Assert.Single(results);
            Assert.Equal("Required", result.Code);
            // The single Required result points at the category itself.
            Assert.Same(container.PayrollCategory, result.BusinessObject);
            // An Id of 0 and an unchanged AddLinkedEmployees show that nothing was saved or
            // cleared.
            Assert.Equal(0, container.PayrollCategory.Id);
            Assert.Equal(new[] { 3 }, container.AddLinkedEmployees);
        }

        [Fact]
        public void DeleteReportsWhatStoppedIt()
        {
            IExpensePayrollCategoryContainer container = _containers.GetCompositeObjectNewContainer(null).ObjectContainer;
            container.PayrollCategory.Name = "Workers Compensation";
            // This overload of ProcessContainer returns no results; the test only needs the Id it
            // assigns.
            _containers.ProcessContainer(container);
            int id = container.PayrollCategory.Id;

            IEnumerable<IValidationResult> results;
            Assert.True(_facade.DeleteItem(id, out results));
            Assert.Empty(results);
            Assert.Null(_facade.GetItemById(id));
            // Deleting the same Id again fails and reports a single NotFound result instead of
            // throwing.
            Assert.False(_facade.DeleteItem(id, out results));
            Assert.Equal("NotFound", Assert.Single(results).Code);
        }

        [Fact]
        public void ValidationIsScopedToTheAskedProperties()
        {
            IExpensePayrollCategory item = _containers.GetCompositeObjectNewContainer(null).ObjectContainer.PayrollCategory;
            item.Name = "An expense category named far too long";

            // The 38-character name gives a single result, and it is only a Warning.
            Assert.Equal(Severity.Warning, Assert.Single(_facade.Validate(item)).Severity);
            // Limiting validation to Name still finds the warning, while limiting it to
            // LimitPayrollCategory finds nothing.
            Assert.Single(_facade.Validate(item, "Name"));
            Assert.Empty(_facade.Validate(item, new[] { "LimitPayrollCategory" }));
            // Any object that is not an expense payroll category is rejected with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => _facade.Validate(new object()));
        }
    }
}
