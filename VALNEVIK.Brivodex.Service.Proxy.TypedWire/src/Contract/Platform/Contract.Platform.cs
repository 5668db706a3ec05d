/*
 * Declares PlatformService, whose only operation EnsureHost takes no arguments, returns nothing
 * and is request-reply.
 */
using System.ServiceModel;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Platform
{
	[ServiceContract(Namespace="https://ledger.example/services/typed-wire/platform/2026", Name="PlatformService")]
	public interface IPlatformService
	{
		[OperationContract(Name = "EnsureHost")]
		void EnsureHost();
	}
}
