/*
 * Declares the ESA payroll container contract and a target-kind enum. Callers load a composite
 * object, with or without object set versions, for a new container or by id. They submit a
 * container for processing, with or without a validation outcome, and delete an employee card by
 * id, getting back a bool.
 */
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ESAPayroll;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using System;
using System.Runtime.Serialization;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ESAPayroll
{
    [ServiceContract(Name = @"IESAPayrollContainerService", Namespace = @"https://valnevik.com/services/esa-payroll/2026")]
    [ServiceKnownType("GetKnownTypes", typeof(ESAPayrollContainerWireKnownTypes))]
    public interface IESAPayrollContainerTypedWireService
    {
        [OperationContract(Name = @"GetCompositeObject")]
        ESAPayrollContainerCompositeDto GetCompositeObject();

        /// <summary>
        /// Overloads need distinct wire names, so this one encodes its parameter list in Name.
        /// </summary>
        [OperationContract(Name = @"GetCompositeObject(System.Collections.Generic.IEnumerable_IObjectSetVersion)")]
        ESAPayrollContainerCompositeDto GetCompositeObject(IObjectSetVersion[] objectSetVersions);

        [OperationContract(Name = @"GetCompositeObjectNewContainer(System.Collections.Generic.IEnumerable_IObjectSetVersion)")]
        ESAPayrollContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions);

        [OperationContract(Name = @"GetCompositeObjectById(System.Collections.Generic.IEnumerable_IObjectSetVersion, System.Int32)")]
        ESAPayrollContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id);

        /// <summary>
        /// The wire name follows ProcessContainer's signature, not this method's name, so clients
        /// must call ProcessContainer(TContainerInterface,IEnumerable) to reach it.
        /// </summary>
        [OperationContract(Name = @"ProcessContainer(TContainerInterface,IEnumerable)")]
        ValidationOutcomeDto ProcessContainerWithValidation(IESAPayrollContainer container);

        [OperationContract(Name = @"ProcessContainer(TContainerInterface)")]
        IESAPayrollContainer ProcessContainer(IESAPayrollContainer container);

        [OperationContract]
        bool DeleteEmployeeCard(int cardId);
    }

    /// <summary>
    /// Serialized by member name under the ESA payroll namespace, so a value of 2 travels as
    /// PayrollSettings; Unknown, at 0, is what an unset field holds.
    /// </summary>
    [DataContract(Name = "ValidationResultTargetKind", Namespace = @"https://valnevik.com/services/esa-payroll/2026")]
    public enum ValidationResultTargetKind
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        CompanyPreferences = 1,

        [EnumMember]
        PayrollSettings = 2,

        [EnumMember]
        DefaultAccountSetting = 3,
    }
}
