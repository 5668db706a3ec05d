/*
 * Exercises wages payroll categories end to end. Each test gets a fresh PayrollServer, whose
 * channel factory feeds a WagesPayrollCategoryClient wrapped by the typed-wire facade over a
 * CompanyFile. Items come from GetNewItem and go through InsertItem, which returns the saved item
 * and its validation results. They are then updated or read back by Id.
 */
namespace Brivodex.Tests.Part006
{
    using System.Collections.Generic;
    using PayrollTypedWireServer;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.WagesPayrollCategory;
    using Xunit;

    /// <summary>
    /// Wages payroll categories through their facade and the payroll stand-in.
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

            // The insert's results are checked after the update, which does not touch them, so an
            // empty list means the insert raised nothing.
            Assert.Empty(results);
            IWagesPayrollCategory read = _facade.GetItemById(saved.Id);
            Assert.Equal("Overtime (1.5x)", read.Name);
            Assert.Equal(saved.UID, read.UID);
        }

        [Theory]
        [InlineData("", "Required", true)]
        [InlineData("Overtime on public holidays and weekends", "TooLong", false)]
        public void InsertIsBlockedOnlyByErrors(string name, string code, bool blocked)
        {
            IWagesPayrollCategory item = _facade.GetNewItem();
            item.Name = name;

            IEnumerable<IValidationResult> results;
            IWagesPayrollCategory saved = _facade.InsertItem(item, out results);

            IValidationResult result = Assert.Single(results);
            Assert.Equal(code, result.Code);
            Assert.Same(item, result.BusinessObject);
            // An empty name must give a single Required result and no saved item. The long name
            // gives only TooLong and is still saved, so TooLong must not block the insert.
            Assert.Equal(blocked, saved == null);
        }
    }
}
