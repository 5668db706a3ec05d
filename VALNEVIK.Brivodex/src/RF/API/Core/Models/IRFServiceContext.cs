using VALNEVIK.Brivodex.API.Entities;

namespace VALNEVIK.Brivodex.RF.API.Core.Models
{
    /// <summary>
    /// The company data that the report and form engine reads.
    /// </summary>
    public interface IRFServiceContext
    {
        ICompany CompanyInfo { get; }
    }
}
