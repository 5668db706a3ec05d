/*
 * A superannuation product linked to its fund by integer id.
 */
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface ISuperannuationProduct : IBusinessObject
    {
        int SuperannuationFundId { get; set; }
    }
}
