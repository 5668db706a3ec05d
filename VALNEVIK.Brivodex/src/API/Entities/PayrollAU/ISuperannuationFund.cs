/*
 * A superannuation fund aggregate with a settable name, nothing more.
 */
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface ISuperannuationFund : IAggregateRoot
    {
        string Name { get; set; }
    }
}
