/*
 * Covers superannuation payroll categories through one container facade that saves every kind,
 * plus typed facades for expense and after-tax deduction categories. The expense facade is built
 * with both deduction facades, and its Validate is shown handling deduction categories as well as
 * expense ones. Save is the shared helper: it names the category, sets the guarantee flag and an
 * 11 rate when the category is an expense, processes the container and returns the new id. The
 * guarantee test then replaces that rate through a batch update keyed by id.
 */
namespace Brivodex.Tests.Part006
{
    using System.Collections.Generic;
    using PayrollTypedWireServer;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.ApplicationServices.Container.API;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationDeductionAfterTaxPayrollCategory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationDeductionBeforeTaxPayrollCategory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationExpensePayrollCategory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory;
    using Xunit;

    /// <summary>
    /// Superannuation expense and deduction categories and their container through their
    /// facades and the payroll stand-in.
    /// </summary>
    public class SuperannuationCategoryTests
    {
        private readonly PayrollServer _server = new PayrollServer();
        private readonly ICompanyFile _companyFile = new CompanyFile(new Application(), null);
        /// <summary>
        /// Creates new containers and loads saved ones for expense, before-tax and after-tax
        /// categories, and saves any of them through ProcessContainer.
        /// </summary>
        private readonly SuperannuationPayrollCategoryContainerTypedWireServiceFacade _containers;
        private readonly SuperannuationDeductionAfterTaxPayrollCategoryTypedWireServiceFacade _afterTax;
        private readonly SuperannuationExpensePayrollCategoryTypedWireServiceFacade _expenses;

        public SuperannuationCategoryTests()
        {
            // Each facade gets its own client on a channel from the same server, so a category
            // saved through one facade can be read through the others.
            _containers = new SuperannuationPayrollCategoryContainerTypedWireServiceFacade(_companyFile, new SuperannuationPayrollCategoryContainerClient(_server.CreateChannelFactory()));
            _afterTax = new SuperannuationDeductionAfterTaxPayrollCategoryTypedWireServiceFacade(_companyFile, new SuperannuationDeductionAfterTaxPayrollCategoryClient(_server.CreateChannelFactory()));
            _expenses = new SuperannuationExpensePayrollCategoryTypedWireServiceFacade(
                _companyFile,
                new SuperannuationExpensePayrollCategoryClient(_server.CreateChannelFactory()),
                _afterTax,
                new SuperannuationDeductionBeforeTaxPayrollCategoryTypedWireServiceFacade(_companyFile, new SuperannuationDeductionBeforeTaxPayrollCategoryClient(_server.CreateChannelFactory())));
        }

        [Fact]
        public void GuaranteeCategoriesAndTheirRatesAreKept()
        {
            int guarantee = Save(_containers.GetNewSuperannuationExpenseServiceContainerObject(null).ObjectContainer, "Superannuation Guarantee", true);
            Save(_containers.GetNewSuperannuationExpenseServiceContainerObject(null).ObjectContainer, "Employer Additional", false);

            // Rates are keyed by category id. The guarantee category goes from the 11 set in Save
            // to 11.5.
            _expenses.UpdateSuperRatesForPayrollCategories(new Dictionary<int, decimal> { { guarantee, 11.5m } });

            // Only the category saved with IsSuperannuationGuarantee set to true is returned, and
            // Employer Additional is not.
            ISuperannuationExpensePayrollCategory only = Assert.Single(_expenses.GetSuperannuationGuaranteeCategories());
            Assert.Equal(guarantee, only.Id);
            Assert.Equal(11.5m, _expenses.GetItemById(guarantee).Rate);
        }

        [Fact]
        public void DeductionCategoriesAreValidatedByTheirOwnService()
        {
            ISuperannuationPayrollCategory beforeTax = _containers.GetNewSuperannuationDeductionBeforeTaxServiceContainerObject(null).ObjectContainer.SuperannuationPayrollCategory;
            ISuperannuationPayrollCategory afterTax = _containers.GetNewSuperannuationDeductionAfterTaxServiceContainerObject(null).ObjectContainer.SuperannuationPayrollCategory;

            // A new category with no name fails with one Required result. The second call limits
            // validation to the Name property and gives the same single result.
            Assert.Equal("Required", Assert.Single(_expenses.Validate(beforeTax)).Code);
            Assert.Equal("Required", Assert.Single(_expenses.Validate(afterTax, "Name")).Code);
        }

        [Fact]
        public void AfterTaxDeductionIsSavedWithItsEmployeesAndUpdated()
        {
            ISuperannuationPayrollCategoryContainer container = _containers.GetNewSuperannuationDeductionAfterTaxServiceContainerObject(null).ObjectContainer;
            // Linked employee ids are given out of order, 8 then 3, and are read back sorted as 3
            // then 8.
            container.AddLinkedEmployees = new[] { 8, 3 };
            int id = Save(container, "Salary Sacrifice After Tax", false);

            ISuperannuationDeductionAfterTaxPayrollCategory read = _afterTax.GetItemById(id);
            read.Name = "Spouse Contribution";
            // The rename goes through the after-tax facade rather than the container, yet the
            // container load sees it, so both read the same stored category.
            _afterTax.UpdateItem(read);

            ISuperannuationPayrollCategoryContainer loaded = _containers.GetByIdSuperannuationDeductionAfterTaxServiceContainerObject(null, id).ObjectContainer;
            Assert.Equal("Spouse Contribution", loaded.SuperannuationPayrollCategory.Name);
            Assert.Equal(new[] { 3, 8 }, loaded.SelectedLinkedEmployees);
            // Loading the after-tax id as an expense category gives null rather than a container,
            // because lookups are kept per category kind.
            Assert.Null(_containers.GetByIdSuperannuationExpenseServiceContainerObject(null, id));
        }

        private int Save(ISuperannuationPayrollCategoryContainer container, string name, bool guarantee)
        {
            container.SuperannuationPayrollCategory.Name = name;
            // Only expense categories carry the guarantee flag and rate. Deduction containers skip
            // this step and are saved with just a name.
            var expense = container.SuperannuationPayrollCategory as ISuperannuationExpensePayrollCategory;
            if (expense != null)
            {
                expense.IsSuperannuationGuarantee = guarantee;
                expense.Rate = 11m;
            }

            IEnumerable<IValidationResult> results;
            Assert.True(_containers.ProcessContainer(container, out results));
            // Processing fills in the saved id on the container's own category object, which is
            // why the id can be read here.
            return container.SuperannuationPayrollCategory.Id;
        }
    }
}
