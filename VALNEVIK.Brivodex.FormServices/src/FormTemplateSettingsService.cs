/*
 * Manages form template settings records and ties each template to the company's logo images.
 * Reads open a unit of work, load the settings and attach the stored images as a dictionary keyed
 * by type. Inserts and updates first demote any other default template, then push the template's
 * image bytes into CompanyImagesService in the same session before the base class writes the item.
 * The LogoImageId a template ends up with depends on whether the caller supplied one and on
 * HeaderBusinessDetailsStyle. Theme lists for each form type are held in memory only.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Configuration;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.API.Forms;
using VALNEVIK.Brivodex.API.BrivodexServices;
using VALNEVIK.Brivodex.API.Services.Forms;
using VALNEVIK.Brivodex.BusinessLayer.API.Repositories;
using VALNEVIK.Brivodex.BusinessLayer.Core;
using VALNEVIK.Brivodex.BusinessLayer.Entities;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.Services.API.Entities;
using VALNEVIK.Brivodex.Services.Core;
using VALNEVIK.Brivodex.ServiceModel;

namespace VALNEVIK.Brivodex.FormServices
{
    [RegisterProfiledType(typeof(IFormTemplateSettingsService), ProductCode.Brivodex1, ComplianceRegion.Wide)]
    [EndpointContract(typeof(IFormTemplateSettingsService))]
    public class FormTemplateSettingsService : BusinessObjectService<IFormTemplateSettings, ISAPIFormTemplateSettings>,
        IFormTemplateSettingsService
    {
        private ICompanyImagesService _companyImagesService;

        /// <summary>
        /// Fixed theme names for each form category; keys are matched case-sensitively by the
        /// default dictionary comparer.
        /// </summary>
        private Dictionary<string, Theme[]> _themes = new Dictionary<string, Theme[]>
        {
            {
                "Invoices", new[]
                {
                    new Theme {Name = "Invoice 1"},
                    new Theme {Name = "Invoice 2"}
                }
            },
            {
                "Quotes", new[]
                {
                    new Theme {Name = "Quote 1"},
                    new Theme {Name = "Quote 2"}
                }
            },
            {
                "Statements", new[]
                {
                    new Theme {Name = "Statement 1"},
                    new Theme {Name = "Statement 2"}
                }
            }
        };

        public FormTemplateSettingsService(ICompanyFile cf) : base(cf)
        {
        }

        public FormTemplateSettingsService(ICompanyFile cf, ICompanyImagesService companyImagesService) : base(cf)
        {
            _companyImagesService = companyImagesService;
        }

        /// <summary>
        /// Created lazily, so constructing this service never constructs a CompanyImagesService,
        /// which in turn creates a FormTemplateSettingsService only on demand.
        /// </summary>
        private ICompanyImagesService CompanyImagesService
        {
            get
            {
                if (_companyImagesService == null)
                {
                    _companyImagesService = new CompanyImagesService(CompanyFile);
                }
                return _companyImagesService;
            }
        }

        /// <summary>
        /// Uses the indexer, so any type other than Invoices, Quotes or Statements throws
        /// KeyNotFoundException rather than returning null or an empty array.
        /// </summary>
        public Theme[] GetThemes(string type)
        {
            return _themes[type];
        }

        public IFormTemplateSettings GetTemplateSettingsByName(string templateName)
        {
            using (var uow = CompanyFile.GetNewUnitOfWork(true))
            {
                // May be null when no template has this name; AssignCompanyImages skips null, and
                // the null is returned to the caller.
                ISAPIFormTemplateSettings formTemplateSettings = ((IFormTemplateSettingsRepository)Repository).GetFormTemplateSettingsByTemplateName(uow, templateName);
                AssignCompanyImages(uow, formTemplateSettings);
                return formTemplateSettings;
            }
        }

        public IFormTemplateSettings GetDefaultTemplateSettings()
        {
            using (IUnitOfWork uow = CompanyFile.GetNewUnitOfWork(true))
            {
                IFormTemplateSettings formTemplateSettings = GetDefaultTemplateSettings(uow);
                AssignCompanyImages(uow, formTemplateSettings);
                return formTemplateSettings;
            }
        }

        public override IFormTemplateSettings GetNewItem()
        {
            // New templates start editable with the logo-only header style and are preloaded with
            // the company's current images, so the editor shows existing logos.
            IFormTemplateSettings item = base.GetNewItem();
            item.IsEditable = true;
            item.HeaderBusinessDetailsStyle = HeaderBusinessDetailsStyle.LogoOnly;

            using (IUnitOfWork uow = CompanyFile.GetNewUnitOfWork(true))
            {
                AssignCompanyImages(uow, item);
                return item;
            }
        }

        protected override void OnInsertItem(IDataSession ds, IFormTemplateSettings item)
        {
            // Demoting the previous default, syncing images and the base insert all run against
            // the same session ds.
            UpdateExistingDefaultTemplate(ds, item);
            UpdateCompanyImages(ds, item);
            base.OnInsertItem(ds, item);
        }

        protected override void OnUpdateItem(IDataSession ds, IFormTemplateSettings item)
        {
            UpdateExistingDefaultTemplate(ds, item);
            UpdateCompanyImages(ds, item);
            base.OnUpdateItem(ds, item);
        }

        private IFormTemplateSettings GetDefaultTemplateSettings(IUnitOfWork unitOfWork)
        {
            return ((IFormTemplateSettingsRepository)Repository).GetDefaultTemplateSettings(unitOfWork);
        }

        private void UpdateExistingDefaultTemplate(IDataSession ds, IFormTemplateSettings item)
        {
            var uow = (IUnitOfWork)ds;

            // Keeps at most one default template: when this item is marked default, any other
            // stored default is cleared. The Id comparison stops an update of the current default
            // from demoting itself.
            if (item.IsDefault)
            {
                var defaultTemplateSettings = GetDefaultTemplateSettings(uow);
                if (defaultTemplateSettings != null && defaultTemplateSettings.Id != item.Id)
                {
                    defaultTemplateSettings.IsDefault = false;
                    UpdateItemToRepository(uow, (ISAPIFormTemplateSettings) defaultTemplateSettings);
                }
            }
        }

        private void AssignCompanyImages(IUnitOfWork unitOfWork, IFormTemplateSettings formTemplateSettings)
        {
            if (formTemplateSettings != null)
            {
                // Ordering by ascending Id before grouping makes First pick the oldest image of
                // each type, default or not. With HeaderLogo rows 2 and 5 and a ServiceHeaderLogo
                // row 7, HeaderLogo maps to row 2's bytes and ServiceHeaderLogo to row 7's.
                var images = CompanyImagesService.GetImages(unitOfWork)
                                                    .OrderBy(i => i.Id)
                                                    .GroupBy(i => i.Type)
                                                    .Select(g => g.First());

                // Keys are type names matched case-insensitively, which lets UpdateCompanyImages
                // find entries by companyImageType.ToString().
                formTemplateSettings.Images =
                    images.ToDictionary(i => i.Type, i => i.Image, System.StringComparer.InvariantCultureIgnoreCase);
            }
        }

        private void UpdateCompanyImages(IDataSession ds, IFormTemplateSettings formTemplateSettings)
        {
            // Any LogoImageId other than null or 0 is kept as given, and the company images are
            // left untouched.
            int? logoImageId = formTemplateSettings.LogoImageId;

            // This is a signal from the new Preview UI to figure out the correct logo image based on HeaderBusinessDetailsStyle
            if (logoImageId == null || logoImageId == 0)
            {
                // Both image types are synced, so a removed logo is deleted even when it is not
                // the selected one. With ImageOnly the header logo's Id becomes LogoImageId,
                // otherwise the service header logo's Id does. If the chosen type had no bytes,
                // LogoImageId ends up null.
                var serviceHeaderLogoImageId = UpdateCompanyImages(ds, formTemplateSettings, CompanyImageType.ServiceHeaderLogo);
                var headerLogoImageId = UpdateCompanyImages(ds, formTemplateSettings, CompanyImageType.HeaderLogo);

                logoImageId = formTemplateSettings.HeaderBusinessDetailsStyle == HeaderBusinessDetailsStyle.ImageOnly
                    ? headerLogoImageId
                    : serviceHeaderLogoImageId;
            }

            ((FormTemplateSettings)formTemplateSettings).LogoImageId = logoImageId;
        }

        /// <summary>
        /// Syncs one image type. A missing, null or empty entry in Images deletes that type's
        /// stored default and returns null; otherwise the bytes are saved as the type's default and
        /// its Id is returned. Changes are staged in ds and submitted by the caller.
        /// </summary>
        private int? UpdateCompanyImages(IDataSession ds, IFormTemplateSettings formTemplateSettings, CompanyImageType companyImageType)
        {
            int? companyImageId = null;

            if (formTemplateSettings.Images == null ||
                !formTemplateSettings.Images.ContainsKey(companyImageType.ToString()) ||
                formTemplateSettings.Images[companyImageType.ToString()] == null ||
                formTemplateSettings.Images[companyImageType.ToString()].Length < 1)
            {
                if (CompanyImagesService.GetDefaultImage(ds, companyImageType) != null)
                {
                    // Delete company image
                    CompanyImagesService.DeleteDefaultImage(ds, companyImageType);
                }
            }
            else
            {
                // Save or Update company image
                companyImageId = CompanyImagesService.SaveDefaultImage(ds, formTemplateSettings.Images[companyImageType.ToString()], companyImageType);
            }

            return companyImageId;
        }
    }
}
