// Stand-in for the payroll service's payroll setup assistant container: the company's payroll
// settings, default accounts, preferences and employees. It is one container a company file, so
// every load gives the same.
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ESAPayroll;

namespace PayrollTypedWireServer.Services
{
    public sealed class ESAPayrollContainerService : IESAPayrollContainerTypedWireService
    {
        private readonly PayrollStore _store;
        private readonly DefaultAccountSettingsService _defaultAccounts;

        public ESAPayrollContainerService(PayrollStore store)
        {
            _store = store;
            _defaultAccounts = new DefaultAccountSettingsService(store);
        }

        public ESAPayrollContainerCompositeDto GetCompositeObject()
        {
            return new ESAPayrollContainerCompositeDto { ObjectContainer = Container() };
        }

        public ESAPayrollContainerCompositeDto GetCompositeObject(IObjectSetVersion[] objectSetVersions)
        {
            return GetCompositeObject();
        }

        public ESAPayrollContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions)
        {
            return GetCompositeObject();
        }

        public ESAPayrollContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id)
        {
            return GetCompositeObject();
        }

        /// <summary>
        /// Saves the setup unless a default account lacks its account. The results go with their
        /// targets slot by slot: one a default account, empty where the account passes.
        /// </summary>
        public ValidationOutcomeDto ProcessContainerWithValidation(IESAPayrollContainer container)
        {
            IDefaultAccountSetting[] settings = (container.DefaultAccountSetting ?? new IDefaultAccountSetting[0]).ToArray();
            IValidationResult[] results = settings.Select(setting => _defaultAccounts.Validate(setting).FirstOrDefault()).ToArray();
            ValidationResultTargetDto[] targets = settings.Select(setting => new ValidationResultTargetDto { Kind = ValidationResultTargetKind.DefaultAccountSetting, SettingType = setting.SettingType }).ToArray();
            bool success = !PayrollRules.Blocks(results.Where(result => result != null));
            if (success)
            {
                _defaultAccounts.UpdateDefaultAccounts(settings);
                if (container.PayrollSettings != null)
                {
                    if (container.PayrollSettings.Id == 0)
                    {
                        _store.Insert(container.PayrollSettings);
                    }
                    else
                    {
                        _store.Update(container.PayrollSettings);
                    }
                }

                _store.CompanyPreferences = container.CompanyPreferences ?? _store.CompanyPreferences;
            }

            return new ValidationOutcomeDto { Success = success, ValidationResults = results, ValidationResultTargets = targets, ProcessedContainer = success ? Container() : null };
        }

        /// <summary>
        /// Null when a default account stops the save.
        /// </summary>
        public IESAPayrollContainer ProcessContainer(IESAPayrollContainer container)
        {
            return ProcessContainerWithValidation(container).ProcessedContainer;
        }

        public bool DeleteEmployeeCard(int cardId)
        {
            _store.EmployeePayrollDetails.Remove(cardId);
            return _store.Delete<ICard>(cardId);
        }

        /// <summary>
        /// The setup as kept: a default account of each kind (without an account until one is set)
        /// and a lookup of each employee.
        /// </summary>
        private IESAPayrollContainer Container()
        {
            IESAPayrollContainer container = ARLiveDynamicType<IESAPayrollContainer>.NewOrderedInstance();
            container.PayrollSettings = _store.All<IPayrollSettings>().FirstOrDefault();
            container.HavePayrollSetting = container.PayrollSettings != null;
            container.CompanyPreferences = _store.CompanyPreferences;
            foreach (DefaultAccountSettingType type in Enum.GetValues(typeof(DefaultAccountSettingType)))
            {
                IDefaultAccountSetting setting;
                if (!_store.DefaultAccounts.TryGetValue(type, out setting))
                {
                    setting = ARLiveDynamicType<IDefaultAccountSetting>.NewOrderedInstance();
                    Wire.Set(setting, nameof(setting.SettingType), type);
                }

                container.DefaultAccountSetting.Add(setting);
            }

            foreach (ICard employee in _store.All<ICard>())
            {
                container.AllEmployeeLookups.Add(ARLiveDynamicType<ICardLookup>.NewOrderedInstance());
            }

            container.DefaultAccountsRules = _defaultAccounts.GetValidationRules(typeof(IDefaultAccountSetting).AssemblyQualifiedName);
            return container;
        }
    }
}
