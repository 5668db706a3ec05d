/*
 * Drives three payroll setup facades against one server store that is seeded with a single
 * employee whose pay template has a 1500 line. The Single Touch Payroll test shows that the
 * readiness filter is filled from known employees and categories. It also shows that registration
 * is the only failure for a fresh company, and that ids the store lacks fail with NotFound once
 * the company is registered. The ESA test shows that a default account setting without an account
 * fails on that setting object, and that saving stores the accounts and marks payroll settings as
 * present. The choice form test checks that the container lists the store's custom lists.
 */
namespace Brivodex.Tests.Part006
{
    using System.Collections.Generic;
    using System.Linq;
    using PayrollTypedWireServer;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.Brivodex.API.ApplicationServices.Container;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.API.Entities;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.ApplicationServices.Container.API;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.ESAPayroll;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PrintSuperannuationChoice;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SingleTouchPayroll;
    using Xunit;

    /// <summary>
    /// The Single Touch Payroll, payroll setup (ESA) and superannuation choice form
    /// containers through their facades and the payroll stand-in.
    /// </summary>
    public class PayrollSetupTests
    {
        private readonly PayrollServer _server = new PayrollServer();
        private readonly CompanyFile _companyFile = new CompanyFile(new Application(), null);
        private readonly int _ann;

        public PayrollSetupTests()
        {
            _ann = _server.Store.AddEmployee(PayLines.Of<IEmployeePaymentTemplateLine>(1500)).Id;
        }

        [Fact]
        public void StpReadinessNeedsARegisteredCompanyAndKnownEmployeesAndCategories()
        {
            var stp = new SingleTouchPayrollContainerTypedWireServiceFacade(_companyFile, new SingleTouchPayrollContainerClient(_server.CreateChannelFactory()));
            int salary = new PayrollTypedWireServer.Services.WagesPayrollCategoryService(_server.Store).GetSystemSalaryWages().Id;
            // Links the employee's first standard pay line to the system salary and wages
            // category. The readiness filter is then expected to list that category alone.
            _server.Store.EmployeePayrollDetails[_ann].StandardPay[0].PayrollCategoryId = salary;
            ISingleTouchPayrollContainer container = stp.GetCompositeObject(new IObjectSetVersion[0]).ObjectContainer;

            Assert.False(container.IsTransitioningToPhase2);
            Assert.Equal(new[] { _ann }, container.SingleTouchPayrollReadinessCheckFilter.EmployeeIds);
            Assert.Equal(new[] { salary }, container.SingleTouchPayrollReadinessCheckFilter.PayrollCategoryIds);
            // An unregistered company gives exactly one validation result, on IsStpRegistered with
            // code NotRegistered. Each result is formatted as property name, a space, then code.
            Assert.Equal("IsStpRegistered NotRegistered", stp.GetValidationResults(container).Select(r => r.PropertyName + " " + r.Code).Single());

            // After registration, the NotRegistered result disappears, and a container read afresh
            // reports IsTransitioningToPhase2 as true.
            stp.UpdateIsStpRegisteredCompanyPropertyService(true);
            // The store has no employee or category with id 42, so each list gets one NotFound
            // result, in the order EmployeeIds then PayrollCategoryIds.
            container.SingleTouchPayrollReadinessCheckFilter.EmployeeIds.Add(42);
            container.SingleTouchPayrollReadinessCheckFilter.PayrollCategoryIds.Add(42);

            Assert.Equal(new[] { "EmployeeIds NotFound", "PayrollCategoryIds NotFound" }, stp.GetValidationResults(container).Select(r => r.PropertyName + " " + r.Code));
            Assert.True(stp.GetCompositeObject(new IObjectSetVersion[0]).ObjectContainer.IsTransitioningToPhase2);
        }

        [Fact]
        public void SetupResultsAreMappedToTheDefaultAccountsTheyConcern()
        {
            var esa = new ESAPayrollContainerTypedWireServiceFacade(_companyFile, new ESAPayrollContainerClient(_server.CreateChannelFactory()));
            IESAPayrollContainer container = esa.GetNewContainer();
            Assert.False(container.HavePayrollSetting);
            Assert.Single(container.AllEmployeeLookups);
            // One rule set, with object type IDefaultAccountSetting, checks the default accounts.
            Assert.Equal(typeof(IDefaultAccountSetting), container.DefaultAccountsRules.Single().ObjectType);
            IDefaultAccountSetting cash = container.DefaultAccountSetting.Single(s => s.SettingType == DefaultAccountSettingType.PayrollCashAccount);
            IDefaultAccountSetting wages = container.DefaultAccountSetting.Single(s => s.SettingType == DefaultAccountSettingType.WagesExpenseAccount);
            IDefaultAccountSetting withholdings = container.DefaultAccountSetting.Single(s => s.SettingType == DefaultAccountSettingType.WithholdingsPayableAccount);
            // Only the cash and wages settings get accounts here. Withholdings stays empty, so the
            // first process fails.
            cash.AccountId = 1100;
            wages.AccountId = 6100;

            IEnumerable<IValidationResult> results;
            Assert.False(esa.ProcessContainer(container, out results));
            // The failing result points at the withholdings setting object itself, so a caller can
            // map the error back to that default account.
            Assert.Same(withholdings, results.Single().BusinessObject);

            withholdings.AccountId = 2100;
            // Setting PayrollSettings along with the last account lets the second process succeed
            // and turns HavePayrollSetting to true.
            container.PayrollSettings = ARLiveDynamicType<IPayrollSettings>.NewInstance();
            Assert.True(esa.ProcessContainer(container, out results));

            Assert.Empty(results);
            Assert.True(container.HavePayrollSetting);
            Assert.Equal(2100, _server.Store.DefaultAccounts[DefaultAccountSettingType.WithholdingsPayableAccount].AccountId);
            // Reading the container back gives the accounts in the order cash, wages,
            // withholdings.
            Assert.Equal(new int?[] { 1100, 6100, 2100 }, esa.GetCompositeObject().ObjectContainer.DefaultAccountSetting.Select(s => s.AccountId));
        }

        [Fact]
        public void SuperannuationChoiceFormHasTheCompanysCustomLists()
        {
            var form = new PrintSuperannuationChoiceFormContainerTypedWireServiceFacade(_companyFile, new PrintSuperannuationChoiceFormContainerClient(_server.CreateChannelFactory()));
            _server.Store.CustomLists.Add(ARLiveDynamicType<ICustomList>.NewOrderedInstance());
            _server.Store.CustomLists.Add(ARLiveDynamicType<ICustomList>.NewOrderedInstance());

            IPrintSuperannuationChoiceFormContainer container = form.GetCompositeObject(new IObjectSetVersion[0]).ObjectContainer;

            // The two custom lists added to the store just before the read appear in the
            // container, and the unchanged container processes with no results.
            Assert.Equal(2, container.CustomList.Count());
            IEnumerable<IValidationResult> results;
            Assert.True(form.ProcessContainer(container, out results));
            Assert.Empty(results);
        }
    }
}
