/*
 * An employment classification aggregate carrying a settable text description.
 */
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IEmploymentClassification : IAggregateRoot
    {
        string Description { get; set; }
    }
}
