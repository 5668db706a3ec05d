namespace Brivodex.Tests.Part006
{
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using PayrollTypedWireServer;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.WagesPayrollCategory;
    using Xunit;

    /// <summary>
    /// Job 4: wages payroll categories through their facade and the payroll stand-in.
    /// </summary>
    public class WagesPayrollCategoryTests
    {
        private readonly PayrollServer _server = new PayrollServer();
        private readonly WagesPayrollCategoryTypedWireServiceFacade _facade;

        public WagesPayrollCategoryTests()
        {
            _facade = new WagesPayrollCategoryTypedWireServiceFacade(new CompanyFile(new Application(), null), new WagesPayrollCategoryClient(_server.CreateChannelFactory()));
        }

        [Fact]
        public void InsertedCategoryIsReadBackAndUpdated()
        {
            IWagesPayrollCategory item = _facade.GetNewItem();
            item.Name = "Overtime";
            item.WageType = "Hourly";

            IEnumerable<IValidationResult> results;
            IWagesPayrollCategory saved = _facade.InsertItem(item, out results);
            saved.Name = "Overtime (1.5x)";
            _facade.UpdateItem(saved);

            Assert.Empty(results);
            IWagesPayrollCategory read = _facade.GetItemById(saved.Id);
            Assert.Equal("Overtime (1.5x)", read.Name);
            Assert.Equal(saved.UID, read.UID);
        }

        [Theory]
        [InlineData("", "Required", true)]
        [InlineData("Base Hourly", "Duplicate", true)]
        [InlineData("Overtime on public holidays and weekends", "TooLong", false)]
        public void InsertIsBlockedOnlyByErrors(string name, string code, bool blocked)
        {
            _facade.GetSystemHourlyWages();
            IWagesPayrollCategory item = _facade.GetNewItem();
            item.Name = name;

            IEnumerable<IValidationResult> results;
            IWagesPayrollCategory saved = _facade.InsertItem(item, out results);

            IValidationResult result = Assert.Single(results);
            Assert.Equal(code, result.Code);
            Assert.Same(item, result.BusinessObject);
            Assert.Equal(blocked, saved == null);
        }

        [Fact]
        public void SystemCategoriesAreKeptAndCannotBeDeleted()
        {
            IWagesPayrollCategory hourly = _facade.GetSystemHourlyWages();
            IWagesPayrollCategory salary = _facade.GetSystemSalaryWages();

            Assert.Equal(hourly.Id, _facade.GetSystemHourlyWages().Id);
            Assert.Equal(new[] { "Hourly", "Salary" }, new[] { hourly.WageType, salary.WageType });
            Assert.Contains("SystemCategory", Assert.Throws<FaultException>(() => _facade.DeleteItem(hourly.Id)).Message);
        }

        [Fact]
        public void ValidationAndRulesComeFromTheService()
        {
            IWagesPayrollCategory item = _facade.GetNewItem();

            Assert.Equal("Required", Assert.Single(_facade.Validate(item, "Name")).Code);
            Assert.Empty(_facade.Validate(item, "WageType"));
            Assert.Contains(_facade.PreUpdateValidation(item), r => r.Code == "NotFound" && r.Severity == Severity.Error);
            IBusinessRuleDescriptor[] rules = _facade.GetValidationRules(typeof(IWagesPayrollCategory)).ToArray();
            Assert.Equal(3, rules.Length);
            Assert.All(rules, r => Assert.Equal(typeof(IWagesPayrollCategory), r.ObjectType));
            Assert.Contains(rules[0].Parameters, p => p.Name == "PropertyName" && p.Value == "Name");
            Assert.Empty(_facade.GetValidationRules(typeof(IEmploymentClassification)));
        }
    }
}
