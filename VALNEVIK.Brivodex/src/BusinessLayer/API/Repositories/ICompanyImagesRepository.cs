/*
 * Extends the company image repository with two queries that take a unit of work. The second takes
 * an expression predicate, so the filter stays part of the returned IQueryable.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.Services.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.API.Repositories
{
    public interface ICompanyImagesRepository : IRepository<ISAPICompanyImages>
    {
        IQueryable<ISAPICompanyImages> GetCompanyImages(IUnitOfWork unitOfWork);

        IQueryable<ISAPICompanyImages> GetCompanyImages(IUnitOfWork unitOfWork, Expression<Func<ISAPICompanyImages, bool>> predicate);
    }
}
