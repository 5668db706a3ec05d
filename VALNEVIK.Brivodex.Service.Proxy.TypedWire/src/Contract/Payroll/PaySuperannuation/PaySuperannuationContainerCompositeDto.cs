using System.Runtime.Serialization;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PaySuperannuation
{
    /// <summary>
    /// Pay Superannuation Container Transfer Envelope.
    ///
    /// Carries a closed <see cref="CompositeEnvelopeDtoBase{T}"/> for the
    /// <see cref="IPaySuperannuationContainer"/> carrier.
    /// </summary>
    [DataContract(
        Name = "PaySuperannuationContainerComposite",
        Namespace = "https://valnevik.com/services/pay-superannuation/2026")]
    public sealed class PaySuperannuationContainerCompositeDto
        : CompositeEnvelopeDtoBase<IPaySuperannuationContainer>
    {
    }
}
