/*
 * Declares TimeBillingService, a contract whose one operation EnsureHost takes nothing, returns
 * nothing and is request-reply.
 */
using System.ServiceModel;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.TimeBilling
{
	[ServiceContract(Namespace="https://ledger.example/services/typed-wire/time-billing/2026", Name="TimeBillingService")]
	public interface ITimeBillingService
	{
		[OperationContract(Name = "EnsureHost")]
		void EnsureHost();
	}
}
