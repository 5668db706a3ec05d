/*
 * Stores, reads and deletes company images such as logos, keeping at most one image flagged as
 * default per type alongside any number of non-default ones. The public methods without a session
 * each open their own unit of work, call the matching IDataSession overload and submit. The
 * overloads that take an IDataSession only stage changes and leave submitting to the caller, which
 * is how FormTemplateSettingsService folds image changes into a template save. Default images are
 * found by a predicate built at run time on type name and the IsDefault flag, and every save first
 * passes the byte-length check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using VALNEVIK.Brivodex.API;
using VALNEVIK.Brivodex.API.Configuration;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.API.BrivodexServices;
using VALNEVIK.Brivodex.API.Services.Forms;
using VALNEVIK.Brivodex.BusinessLayer;
using VALNEVIK.Brivodex.BusinessLayer.API.Repositories;
using VALNEVIK.Brivodex.BusinessLayer.Core;
using VALNEVIK.Brivodex.BusinessLayer.Entities;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.Services.API.Entities;
using VALNEVIK.Brivodex.Services.Core;
using VALNEVIK.Brivodex.ServiceModel;
using VALNEVIK.Brivodex.ValidationFramework;

namespace VALNEVIK.Brivodex.FormServices
{
    [RegisterProfiledType(typeof(ICompanyImagesService), ProductCode.Brivodex1, ComplianceRegion.Wide)]
    [EndpointContract(typeof(ICompanyImagesService))]
    public class CompanyImagesService : Service, ICompanyImagesService
    {
        /// <summary>
        /// Upper bound on image length in bytes; ValidateImage rejects any array longer than this,
        /// so an array of exactly this length is accepted.
        /// </summary>
        private readonly int MaxImageSize = 2048000;

        private ICompanyImagesRepository _repository;
        private IFormTemplateSettingsService _formTemplateSettingsService;

        public CompanyImagesService(ICompanyFile cf)
            : base(cf)
        {
        }

        internal CompanyImagesService(ICompanyFile cf, ICompanyImagesRepository repository, IFormTemplateSettingsService formTemplateSettingsService) : base(cf)
        {
            _repository = repository;
            _formTemplateSettingsService = formTemplateSettingsService;
        }

        /// <summary>
        /// Created on first use from the company file's repository factory unless the internal
        /// constructor injected one, then cached for the service's lifetime.
        /// </summary>
        private ICompanyImagesRepository Repository
        {
            get
            {
                return _repository ?? (_repository = (ICompanyImagesRepository)CompanyFile.RepositoryFactory.GetRepository<ISAPICompanyImages>());
            }
        }

        private IFormTemplateSettingsService FormTemplateSettingsService
        {
            get
            {
                return _formTemplateSettingsService ?? (_formTemplateSettingsService = new FormTemplateSettingsService(CompanyFile));
            }
        }

        #region External methods exposed by service

        /// <summary>
        /// Saves and commits in one step; read methods in this class open units of work with true,
        /// writing ones with false.
        /// </summary>
        public void SaveDefaultImage(byte[] image, CompanyImageType imageType)
        {
            using (IUnitOfWork uow = CompanyFile.GetNewUnitOfWork(false))
            {
                SaveDefaultImage(uow, image, imageType);
                uow.SubmitChanges();
            }
        }

        public void DeleteDefaultImage(CompanyImageType imageType)
        {
            using (IUnitOfWork uow = CompanyFile.GetNewUnitOfWork(false))
            {
                // Submits only when a default of this type exists, so deleting a missing default
                // commits nothing.
                if (GetDefaultImage(uow, imageType)?.Id != null)
                {
                    DeleteDefaultImage(uow, imageType);
                    uow.SubmitChanges();
                }
            }
        }

        public void DeleteImage(int Id)
        {
            using (IUnitOfWork uow = CompanyFile.GetNewUnitOfWork(false))
            {
                // When no image has this Id and the lookup returns null, nothing is deleted or
                // submitted.
                ISAPICompanyImages image = Repository.GetItemById(uow, Id);
                if (image != null)
                {
                    Repository.Delete(uow, image);
                    uow.SubmitChanges();
                }
            }
        }

        public byte[] GetDefaultImage(CompanyImageType imageType)
        {
            using (IUnitOfWork uow = CompanyFile.GetNewUnitOfWork(true))
            {
                // Returns null when no default image of this type exists.
                return GetDefaultImage(uow, imageType)?.Image;
            }
        }

        #endregion

        /// <summary>
        /// Returns every stored image of all types, default or not, in the caller's session, which
        /// must be an IUnitOfWork for the cast to succeed.
        /// </summary>
        public IEnumerable<ICompanyImages> GetImages(IDataSession ds)
        {
            return Repository.GetCompanyImages((IUnitOfWork)ds);
        }

        public List<ICompanyImages> GetImages(CompanyImageType? imageType, int? maxCount)
        {
            using (var uow = CompanyFile.GetNewUnitOfWork(true))
            {
                var query = Repository.GetCompanyImages(uow);
                if (imageType != null)
                {
                    // Types are stored as the enum name, so the filter compares against
                    // imageType.ToString().
                    query = query.Where(i => i.Type == imageType.ToString());
                }
                // Sorting before Take makes maxCount keep the newest rows by Id: with Ids 3, 8 and
                // 5 and maxCount 2, the result is 8 then 5.
                query = query.OrderByDescending(i => i.Id);
                if (maxCount != null)
                {
                    query = query.Take((int)maxCount);
                }
                // The list is built before the unit of work is disposed, so callers never
                // enumerate the query after the session closes.
                return query.ToList<ICompanyImages>();
            }
        }

        public ICompanyImages GetDefaultImage(IDataSession ds, CompanyImageType imageType)
        {
            var expectDefaultByType = GetDefaultImageSearchExpression(imageType);
            // SingleOrDefault relies on at most one default per type; it returns null when none
            // match and throws InvalidOperationException if more than one does.
            return Repository.GetCompanyImages((IUnitOfWork)ds, expectDefaultByType).SingleOrDefault();
        }

        /// <summary>
        /// Same lookup as GetDefaultImage but typed as the repository entity, so the result can go
        /// straight to Repository.Update or Delete.
        /// </summary>
        private ISAPICompanyImages GetDefaultISAPIImage(IDataSession ds, CompanyImageType imageType)
        {
            var expectDefaultByType = GetDefaultImageSearchExpression(imageType);
            return Repository.GetCompanyImages((IUnitOfWork)ds, expectDefaultByType).SingleOrDefault();
        }

        /// <summary>
        /// Builds ci =&gt; ci.Type == type name &amp;&amp; ci.IsDefault as an expression tree, so
        /// the filter reaches the repository as data rather than as a compiled delegate.
        /// </summary>
        private Expression<Func<ISAPICompanyImages, bool>> GetDefaultImageSearchExpression(CompanyImageType imageType)
        {
            var parameter = Expression.Parameter(typeof(ICompanyImages), "ci");
            return Expression.Lambda<Func<ISAPICompanyImages, bool>>(Expression.AndAlso(Expression.Equal(Expression.PropertyOrField(parameter, "Type"),
                Expression.Constant(imageType.ToString())),
                Expression.PropertyOrField(parameter, "IsDefault")), parameter);
        }

        /// <summary>
        /// Upserts a type's default image in the caller's session without submitting. When no
        /// default exists, a new default row is inserted; otherwise the existing row's bytes are
        /// replaced and its Id kept. Validation runs first, so an oversize image changes nothing.
        /// </summary>
        public int SaveDefaultImage(IDataSession ds, byte[] image, CompanyImageType imageType)
        {
            ValidateImage(image);
            var ci = GetDefaultISAPIImage(ds, imageType);
            if (ci == null)
            {
                // Insert new item
                ci = new CompanyImages
                {
                    Type = imageType.ToString(),
                    IsDefault = true,
                    Image = image
                };
                Repository.Insert((IUnitOfWork)ds, ci);
            }
            else
            {
                ci.Image = image;
                // Update existing item
                Repository.Update((IUnitOfWork)ds, ci);
            }

            return ci.Id;

        }

        /// <summary>
        /// Always inserts a new non-default image, leaving existing images of the same type
        /// untouched, and returns its Id, which is read after SubmitChanges.
        /// </summary>
        public int SaveImage(byte[] image, CompanyImageType imageType)
        {
            ValidateImage(image);
            using (IUnitOfWork uow = CompanyFile.GetNewUnitOfWork(false))
            {
                // Insert new item
                var ci = new CompanyImages
                {
                    Type = imageType.ToString(),
                    Image = image
                };
                Repository.Insert(uow, ci);
                uow.SubmitChanges();
                return ci.Id;
            }
        }

        /// <summary>
        /// Staged delete in the caller's session; does nothing when the type has no default.
        /// </summary>
        public void DeleteDefaultImage(IDataSession ds, CompanyImageType imageType)
        {
            var ci = GetDefaultISAPIImage(ds, imageType);
            if (ci != null)
            {
                Repository.Delete((IUnitOfWork)ds, ci);
            }
        }

        private void ValidateImage(byte[] image)
        {
            // Count() on a byte array counts elements, so the limit is measured in bytes.
            if (image.Count() > MaxImageSize)
            {
                throw new BrivodexValidationException(new ValidationResult
                {
                    Code = ValidationCodes.CompanyImageTooLarge,
                    Severity = API.Core.Validation.Severity.Error
                });
            }
        }
    }
}
