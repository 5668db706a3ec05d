/*
 * Reads a company file's company images through a unit of work: all of them, or those a condition
 * picks.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using VALNEVIK.Brivodex.BusinessLayer.API.Repositories;
using VALNEVIK.Brivodex.BusinessLayer.Entities;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.Services.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.Repositories
{
    /// <summary>
    /// The company images of a company file, all or those a condition picks.
    /// </summary>
    public class CompanyImagesRepository : Repository<ISAPICompanyImages, CompanyImages>, ICompanyImagesRepository
    {
        public IQueryable<ISAPICompanyImages> GetCompanyImages(IUnitOfWork unitOfWork)
        {
            return GetItems(unitOfWork);
        }

        public IQueryable<ISAPICompanyImages> GetCompanyImages(IUnitOfWork unitOfWork, Expression<Func<ISAPICompanyImages, bool>> predicate)
        {
            // The condition runs in memory over copies in id order, because GetItems wraps a list
            // with AsQueryable; a change to a result is stored only once it is written and
            // submitted.
            return GetItems(unitOfWork).Where(predicate);
        }
    }
}
