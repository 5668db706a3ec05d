/*
 * Checks that default account settings are validated one by one and saved as a batch through
 * DefaultAccountSettingsTypedWireServiceFacade. A setting with no account fails validation, and a
 * batch holding it is refused as a whole, with nothing written to the server's store. Once the
 * account is set, the same batch is stored, keyed by setting type.
 */
namespace Brivodex.Tests.Part006
{
    using System;
    using System.Linq;
    using System.ServiceModel;
    using PayrollTypedWireServer;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DefaultAccountSettings;
    using Xunit;

    /// <summary>
    /// Default account settings through their facade and the payroll stand-in.
    /// </summary>
    public class DefaultAccountSettingsTests
    {
        private readonly PayrollServer _server = new PayrollServer();
        private readonly DefaultAccountSettingsTypedWireServiceFacade _facade;

        public DefaultAccountSettingsTests()
        {
            _facade = new DefaultAccountSettingsTypedWireServiceFacade(new CompanyFile(new Application(), null), new DefaultAccountSettingsClient(_server.CreateChannelFactory()));
        }

        [Fact]
        public void SettingsAreValidatedAndUpdatedTogether()
        {
            IDefaultAccountSetting cash = Setting(DefaultAccountSettingType.PayrollCashAccount, 1100);
            // A null account is the invalid case; the cash setting stays valid throughout.
            IDefaultAccountSetting wages = Setting(DefaultAccountSettingType.WagesExpenseAccount, null);

            IValidationResult result = Assert.Single(_facade.Validate(wages));
            Assert.Equal("AccountId", result.PropertyName);
            Assert.Same(wages, result.BusinessObject);
            // Narrowing validation to SettingType skips the AccountId rule, so the same setting
            // passes.
            Assert.Empty(_facade.Validate(wages, "SettingType"));
            Assert.Throws<FaultException>(() => _facade.UpdateDefaultAccounts(new[] { cash, wages }));
            // The store is still empty after the fault, so the valid cash setting sent in the same
            // call was not stored either.
            Assert.Empty(_server.Store.DefaultAccounts);

            wages.AccountId = 6100;
            _facade.UpdateDefaultAccounts(new[] { cash, wages });

            Assert.Equal(6100, _server.Store.DefaultAccounts[DefaultAccountSettingType.WagesExpenseAccount].AccountId);
            Assert.Equal(typeof(IDefaultAccountSetting), _facade.GetValidationRules(typeof(IDefaultAccountSetting)).Single().ObjectType);
            // A plain string is not a setting, and the facade rejects it with an ArgumentException
            // instead of returning results.
            Assert.Throws<ArgumentException>(() => _facade.Validate("PayrollCashAccount"));
        }

        private static IDefaultAccountSetting Setting(DefaultAccountSettingType type, int? accountId)
        {
            // Builds a bare dynamic instance of the interface and fills only the two values the
            // test uses; SettingType goes through a dynamic cast, AccountId through the interface.
            IDefaultAccountSetting setting = ARLiveDynamicType<IDefaultAccountSetting>.NewInstance();
            ((dynamic)setting).SettingType = type;
            setting.AccountId = accountId;
            return setting;
        }
    }
}
