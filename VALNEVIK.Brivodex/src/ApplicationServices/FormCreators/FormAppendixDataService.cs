/*
 * Looks up the form appendix data record belonging to an entity by that entity's Guid. It reads
 * through a unit of work that it opens and disposes itself, so callers pass in no unit of work.
 */
using System;
using System.Linq;
using VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.BusinessLayer;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.FormCreators
{
    /// <summary>
    /// Reads the appendix data kept in the company file.
    /// </summary>
    [RegisterProfiledType(typeof(IFormAppendixDataService))]
    public class FormAppendixDataService : Service, IFormAppendixDataService
    {
        public FormAppendixDataService(ICompanyFile companyFile)
            : base(companyFile)
        {
        }

        public IFormAppendixData GetFormAppendixData(Guid entityUid)
        {
            // FirstOrDefault runs the query before the using block disposes the unit of work, so
            // the record is read while the unit of work is still open.
            using (IUnitOfWork uow = CompanyFile.GetNewUnitOfWork(true))
            {
                // Gives null when no record carries the Guid, and the first one found when several
                // do.
                return CompanyFile.RepositoryFactory.GetRepository<IFormAppendixData>().GetItems(uow).FirstOrDefault(d => d.EntityUid == entityUid);
            }
        }
    }
}
