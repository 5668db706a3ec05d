/*
 * Declares four WCF contracts for superannuation funds. The easy-add contract gets a new fund for
 * a name and inserts a fund. The container contract loads and processes an
 * ISuperannuationFundContainer, and the list-container contract loads the fund list DTO. The item
 * contract offers get, new, delete and validation operations. The easy-add and item contracts
 * share SuperannuationFundWireKnownTypes, while each container contract has its own known-types
 * provider.
 */
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationFund
{
    [ServiceContract(Namespace = "https://valnevik.com/services/easy-add-superannuation-fund/2026", Name = "IEasyAddSuperannuationFundService")]
    [ServiceKnownType(nameof(SuperannuationFundWireKnownTypes.GetKnownTypes), typeof(SuperannuationFundWireKnownTypes))]
    public interface IEasyAddSuperannuationFundTypedWireService
    {
        /// <summary>
        /// Takes a name string, unlike the item contract's parameterless GetNewItem. The two share
        /// a wire name without clashing because they sit in different contracts.
        /// </summary>
        [OperationContract(Name = "GetNewItem")]
        ISuperannuationFund GetNewItem(string name);

        /// <summary>
        /// The fund is serialized by value, so anything the host sets on it reaches the caller only
        /// through the returned ISuperannuationFund.
        /// </summary>
        [OperationContract(Name = "Insert")]
        ISuperannuationFund Insert(ISuperannuationFund entity);
    }

    /// <summary>
    /// None of these operations sets a Name, so each is published under its method name.
    /// </summary>
    [ServiceContract(Namespace = "https://valnevik.com/services/superannuation-fund-container/2026", Name = "ISuperannuationFundContainerService")]
    [ServiceKnownType(nameof(SuperannuationFundContainerWireKnownTypes.GetKnownTypes), typeof(SuperannuationFundContainerWireKnownTypes))]
    public interface ISuperannuationFundContainerTypedWireService
    {
        /// <summary>
        /// The loadSuperProducts flag is part of both load signatures, so adding or reordering
        /// parameters changes the message shape callers must send.
        /// </summary>
        [OperationContract]
        SuperannuationFundContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id, bool loadSuperProducts);

        [OperationContract]
        SuperannuationFundContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions, bool loadSuperProducts);

        /// <summary>
        /// Both processing operations take the same container interface. One returns a
        /// ValidationOutcomeDto and the other returns the container.
        /// </summary>
        [OperationContract]
        ValidationOutcomeDto ProcessContainerWithValidation(ISuperannuationFundContainer container);

        [OperationContract]
        ISuperannuationFundContainer ProcessContainer(ISuperannuationFundContainer container);
    }

    /// <summary>
    /// A single-operation contract that returns the list DTO for the object-set versions the caller
    /// passes.
    /// </summary>
    [ServiceContract(Namespace = "https://valnevik.com/services/superannuation-fund-list-container/2026", Name = "ISuperannuationFundListContainerService")]
    [ServiceKnownType(nameof(SuperannuationFundListContainerWireKnownTypes.GetKnownTypes), typeof(SuperannuationFundListContainerWireKnownTypes))]
    public interface ISuperannuationFundListContainerTypedWireService
    {
        [OperationContract]
        SuperannuationFundListContainerCompositeDto GetCompositeObject(IObjectSetVersion[] objectSetVersions);
    }

    [ServiceContract(Namespace = "https://valnevik.com/services/superannuation-fund/2026", Name = "ISuperannuationFundService")]
    [ServiceKnownType(nameof(SuperannuationFundWireKnownTypes.GetKnownTypes), typeof(SuperannuationFundWireKnownTypes))]
    public interface ISuperannuationFundTypedWireService
    {
        /// <summary>
        /// Here each Name equals its method name, so the explicit Names only fix the wire identity
        /// against later renames.
        /// </summary>
        [OperationContract(Name = "GetItemById")]
        ISuperannuationFund GetItemById(int id);

        [OperationContract(Name = "GetNewItem")]
        ISuperannuationFund GetNewItem();

        [OperationContract(Name = "DeleteItem")]
        void DeleteItem(int itemToDelete);

        [OperationContract(Name = "DeleteItemWithValidation")]
        ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete);

        /// <summary>
        /// Uses the same three-overload Validate pattern as the category contracts, kept apart by
        /// the Names Validate, ValidateProperty and ValidatePropertyNames.
        /// </summary>
        [OperationContract(Name = "Validate")]
        IValidationResult[] Validate(ISuperannuationFund item);

        [OperationContract(Name = "ValidateProperty")]
        IValidationResult[] Validate(ISuperannuationFund item, string property);

        [OperationContract(Name = "ValidatePropertyNames")]
        IValidationResult[] Validate(ISuperannuationFund item, IEnumerable<string> propertyNames);

        [OperationContract(Name = "GetValidationRules")]
        IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName);
    }
}
