/*
 * Returns the company settings record by reading id 1 from the company file.
 */
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;

namespace VALNEVIK.Brivodex.BusinessLayer.Core
{
    /// <summary>
    /// A company file holds one settings record, under id 1.
    /// </summary>
    [RegisterProfiledType(typeof(ICompanySettingsService))]
    public class CompanySettingsService : ICompanySettingsService
    {
        private readonly CompanyFile _companyFile;

        public CompanySettingsService(ICompanyFile companyFile)
        {
            // Needs the concrete CompanyFile: the hard cast throws InvalidCastException for any
            // other ICompanyFile implementation, though null passes through.
            _companyFile = (CompanyFile)companyFile;
        }

        public ICompanySettings GetSettings()
        {
            return _companyFile.GetRecord<ICompanySettings>(1);
        }
    }
}
