using System.Runtime.Serialization;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayEmployeeTemplate
{
    /// <summary>
    /// Pay Employee Template Container Transfer Envelope.
    /// </summary>
    /// <remarks>
    /// Carries a closed <see cref="CompositeEnvelopeDtoBase{T}"/> for the
    /// <see cref="IPayEmployeeTemplateContainer"/> carrier.
    /// </remarks>
    [DataContract(
        Name = "PayEmployeeTemplateContainerComposite",
        Namespace = "https://valnevik.com/services/pay-employee-template/2026")]
    public sealed class PayEmployeeTemplateContainerCompositeDto
        : CompositeEnvelopeDtoBase<IPayEmployeeTemplateContainer>
    {
    }
}
