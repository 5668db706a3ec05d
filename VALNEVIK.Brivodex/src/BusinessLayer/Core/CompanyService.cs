/*
 * Returns the company record with a given id, read straight from the company file.
 */
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Services.Entities;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;

namespace VALNEVIK.Brivodex.BusinessLayer.Core
{
    /// <summary>
    /// Reads the company record of the open company file.
    /// </summary>
    [RegisterProfiledType(typeof(ICompanyService))]
    public class CompanyService : ICompanyService
    {
        private readonly CompanyFile _companyFile;

        public CompanyService(ICompanyFile companyFile)
        {
            // Needs the concrete CompanyFile: the hard cast throws InvalidCastException for any
            // other ICompanyFile implementation, though null passes through.
            _companyFile = (CompanyFile)companyFile;
        }

        public ICompany GetCompanyById(int id)
        {
            return _companyFile.GetRecord<ICompany>(id);
        }
    }
}
