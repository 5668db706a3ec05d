/*
 * Declares the ContactsService contract; its one operation, EnsureHost, carries no data either
 * way, so completing without a fault is its only result.
 */
using System.ServiceModel;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Contacts
{
    [ServiceContract(Name = @"ContactsService", Namespace = @"https://valnevik.com/services/typed-wire/contacts/2026")]
    public interface IContactsService
    {
        #region ApplicationSpecificTypedWireService
        [OperationContract(Name = @"EnsureHost")]
        void EnsureHost();
        #endregion
    }
}
