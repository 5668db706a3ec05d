using System.Runtime.Serialization;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun
{
    /// <summary>
    /// PayRun Container Transfer Envelope.
    ///
    /// Carries a closed <see cref="CompositeEnvelopeDtoBase{T}"/> for the
    /// <see cref="IPayRunContainer"/> carrier.
    /// </summary>
    [DataContract(
        Name = "PayRunContainerComposite",
        Namespace = "https://valnevik.com/services/pay-run/2026")]
    public sealed class PayRunContainerCompositeDto
        : CompositeEnvelopeDtoBase<IPayRunContainer>
    {
    }
}
