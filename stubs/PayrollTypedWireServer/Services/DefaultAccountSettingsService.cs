// Stand-in for the payroll service's default account settings (the accounts payroll posts to).
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.DefaultAccountSettings;

namespace PayrollTypedWireServer.Services
{
    public sealed class DefaultAccountSettingsService : IDefaultAccountSettingsTypedWireService
    {
        private readonly PayrollStore _store;

        public DefaultAccountSettingsService(PayrollStore store)
        {
            _store = store;
        }

        /// <summary>
        /// Every default account setting needs an account.
        /// </summary>
        public IValidationResult[] Validate(IDefaultAccountSetting defaultAccountSetting)
        {
            return defaultAccountSetting.AccountId == null
                ? new[] { PayrollRules.Result(Severity.Error, nameof(defaultAccountSetting.AccountId), "Required") }
                : new IValidationResult[0];
        }

        public IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName)
        {
            Type type = objectTypeAssemblyQualifiedName == null ? null : Type.GetType(objectTypeAssemblyQualifiedName, false);
            return type != null && type.IsAssignableFrom(typeof(IDefaultAccountSetting))
                ? new[] { PayrollRules.Rule(typeof(IDefaultAccountSetting), nameof(IDefaultAccountSetting.AccountId), "Required", Severity.Error) }
                : new IBusinessRuleDescriptor[0];
        }

        /// <summary>
        /// Keeps each setting sent in place of the one of its kind, when all of them are valid.
        /// </summary>
        public void UpdateDefaultAccounts(IEnumerable<IDefaultAccountSetting> defaultAccounts)
        {
            IDefaultAccountSetting[] settings = defaultAccounts.ToArray();
            PayrollRules.Check(settings.SelectMany(Validate));
            lock (_store.DefaultAccounts)
            {
                foreach (IDefaultAccountSetting setting in settings)
                {
                    _store.DefaultAccounts[setting.SettingType] = setting;
                }
            }
        }
    }
}
