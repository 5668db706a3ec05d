/*
 * Declares SalesService, whose sole EnsureHost operation has no arguments or result but still
 * waits for a reply.
 */
using System.ServiceModel;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Sales
{
	[ServiceContract(Namespace="https://ledger.example/services/typed-wire/sales/2026", Name="SalesService")]
	public interface ISalesService
	{
		[OperationContract(Name = "EnsureHost")]
		void EnsureHost();
	}
}
