/*
 * Declares the composite envelope DTO for the single touch payroll container. It adds no members
 * and only fixes the generic argument, contract name and namespace.
 */
using System.Runtime.Serialization;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SingleTouchPayroll
{
    [DataContract(Name = "SingleTouchPayrollContainerComposite", Namespace = "https://payroll.example/services/single-touch-payroll/2026")]
    public sealed class SingleTouchPayrollContainerCompositeDto
        : CompositeEnvelopeDtoBase<ISingleTouchPayrollContainer>
    {
    }
}
