/*
 * Service for default account settings: validate them, list, read one by type, and write them in
 * bulk, singly or at initialisation.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.API.Services.Core
{
    public interface IDefaultAccountSettingsService : IService
    {
        /// <summary>
        /// Validation overloads cover a whole entity, one property, or several.
        /// </summary>
        IEnumerable<IValidationResult> Validate(object entity);
        IEnumerable<IValidationResult> Validate(object entity, string propertyName);
        IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames);
        IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type type);
        /// <summary>
        /// Takes the full set of default account settings to write.
        /// </summary>
        void UpdateDefaultAccounts(IEnumerable<IDefaultAccountSetting> defaultAccounts);
        IEnumerable<IDefaultAccountSetting> GetDefaultAccounts();
        /// <summary>
        /// Looks up the single setting for one setting type.
        /// </summary>
        IDefaultAccountSetting GetDefaultAccount(DefaultAccountSettingType defaultAccountSettingType);
        /// <summary>
        /// Writes one type's account by id; the id parameter is nullable.
        /// </summary>
        void UpdateOrInsertDefaultAccount(DefaultAccountSettingType defaultAccountSettingType, int? accountId);
        /// <summary>
        /// Separate from the update call; takes a set of settings.
        /// </summary>
        void InitializeDefaultAccounts(IEnumerable<IDefaultAccountSetting> defaultAccounts);
    }
}
