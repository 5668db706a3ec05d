/*
 * Declares the default account settings contract: validate one setting, list validation rules for
 * a type by its assembly-qualified name, and update a batch of default accounts with no reply
 * data.
 */
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.DefaultAccountSettings
{
    [ServiceContract(Name = @"IDefaultAccountSettingsService", Namespace = @"https://valnevik.com/services/default-account-settings/2026")]
    [ServiceKnownType("GetKnownTypes", typeof(DefaultAccountSettingsWireKnownTypes))]
    public interface IDefaultAccountSettingsTypedWireService
    {
        [OperationContract]
        IValidationResult[] Validate(IDefaultAccountSetting defaultAccountSetting);

        [OperationContract(Name = @"GetValidationRules")]
        IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName);

        /// <summary>
        /// The sequence is serialized as a collection, so it is fully enumerated when the call is
        /// sent.
        /// </summary>
        [OperationContract]
        void UpdateDefaultAccounts(System.Collections.Generic.IEnumerable<IDefaultAccountSetting> defaultAccounts);
}
}
