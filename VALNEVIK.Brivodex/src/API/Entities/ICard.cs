/*
 * A card aggregate root whose pay allocations sit in a settable dictionary keyed by integer, one
 * template allocation per key.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.API.Entities
{
    public interface ICard : IAggregateRoot
    {
        IDictionary<int, IEmployeePaymentTemplateAllocation> PayAllocations { get; set; }
    }
}
