/*
 * Declares PurchasesService, a contract whose single operation EnsureHost takes nothing, and the
 * caller waits for the reply.
 */
using System.ServiceModel;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Purchases
{
	[ServiceContract(Namespace="https://ledger.example/services/typed-wire/purchases/2026", Name="PurchasesService")]
	public interface IPurchasesService
	{
		[OperationContract(Name = "EnsureHost")]
		void EnsureHost();
	}
}
