/*
 * Exercises the settings services against a fresh file from FormsCompanyFile.Open. Company images
 * keep one default per image type, are listed newest first and are refused over a size limit. Form
 * template settings keep a single default template and store the logo that matches the header
 * style. Payment settings saves write audit history and a notification message. Each test opens
 * its own file, so no records carry over between tests.
 */
namespace Brivodex.Tests.Part011
{
    using System.Collections.Generic;
    using System.Linq;
    using VALNEVIK.Brivodex.API;
    using VALNEVIK.Brivodex.API.ApplicationServices.CloudQueue;
    using VALNEVIK.Brivodex.API.AuditHistory;
    using VALNEVIK.Brivodex.API.Configuration;
    using VALNEVIK.Brivodex.API.Enums;
    using VALNEVIK.Brivodex.API.Services.Forms;
    using VALNEVIK.Brivodex.BusinessLayer.Entities;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Services.API.Entities;
    using VALNEVIK.Brivodex.ValidationFramework;
    using Xunit;

    public class SettingsServicesTests
    {
        [Fact]
        public void CompanyImagesKeepOneDefaultPerTypeAndListTheNewestFirst()
        {
            CompanyFile companyFile = FormsCompanyFile.Open();
            var images = FormsCompanyFile.Service<ICompanyImagesService>(companyFile);

            // Two default saves for the same type leave only the later one, which is 20 bytes.
            images.SaveDefaultImage(new byte[10], CompanyImageType.HeaderLogo);
            images.SaveDefaultImage(new byte[20], CompanyImageType.HeaderLogo);
            // The ids are kept so the tests can check listing order, since ids grow with each
            // save.
            int first = images.SaveImage(new byte[30], CompanyImageType.HeaderLogo);
            int second = images.SaveImage(new byte[40], CompanyImageType.ServiceHeaderLogo);
            int third = images.SaveImage(new byte[50], CompanyImageType.HeaderLogo);

            Assert.Equal(20, images.GetDefaultImage(CompanyImageType.HeaderLogo).Length);
            Assert.Null(images.GetDefaultImage(CompanyImageType.ServiceHeaderLogo));
            // Filtering by HeaderLogo drops second, which is a ServiceHeaderLogo image. A count of
            // 2 then keeps the two newest: third, then first.
            Assert.Equal(new[] { third, first }, images.GetImages(CompanyImageType.HeaderLogo, 2).Select(i => i.Id));
            images.DeleteImage(third);
            images.DeleteDefaultImage(CompanyImageType.HeaderLogo);
            // Null type and null count list images of every type with no limit, still newest
            // first.
            Assert.Equal(new[] { second, first }, images.GetImages(null, null).Select(i => i.Id));
        }

        /// <summary>
        /// These cases mark the size boundary: 2048000 bytes is accepted, and one byte more is
        /// refused.
        /// </summary>
        [Theory]
        [InlineData(2048000, true)]
        [InlineData(2048001, false)]
        public void CompanyImagesOverTheSizeLimitAreRefused(int size, bool saved)
        {
            var images = FormsCompanyFile.Service<ICompanyImagesService>(FormsCompanyFile.Open());

            if (saved)
            {
                int id = images.SaveImage(new byte[size], CompanyImageType.HeaderLogo);
                Assert.Equal(size, images.GetImages(null, null).Single(i => i.Id == id).Image.Length);
            }
            else
            {
                var exception = Assert.Throws<BrivodexValidationException>(() => images.SaveImage(new byte[size], CompanyImageType.HeaderLogo));
                // The refusal carries exactly one validation result, coded CompanyImageTooLarge.
                Assert.Equal(ValidationCodes.CompanyImageTooLarge, exception.ValidationResults.Single().Code);
                // A refused save stores nothing.
                Assert.Empty(images.GetImages(null, null));
            }
        }

        /// <summary>
        /// The case pairs each header style with the image type it is expected to keep as the logo:
        /// ImageOnly keeps HeaderLogo and LogoOnly keeps ServiceHeaderLogo.
        /// </summary>
        [Theory]
        [InlineData(HeaderBusinessDetailsStyle.ImageOnly, CompanyImageType.HeaderLogo)]
        [InlineData(HeaderBusinessDetailsStyle.LogoOnly, CompanyImageType.ServiceHeaderLogo)]
        public void SavingTemplateSettingsKeepsOneDefaultAndStoresTheLogoOfTheHeaderStyle(HeaderBusinessDetailsStyle style, CompanyImageType logo)
        {
            CompanyFile companyFile = FormsCompanyFile.Open();
            var settingsService = FormsCompanyFile.Service<IFormTemplateSettingsService>(companyFile);
            var images = FormsCompanyFile.Service<ICompanyImagesService>(companyFile);
            IFormTemplateSettings previous = settingsService.GetNewItem();
            previous.TemplateName = "Previous";
            previous.IsDefault = true;
            // A default template already exists, so the next insert must take the default flag
            // from it.
            settingsService.InsertItem(previous);

            IFormTemplateSettings settings = settingsService.GetNewItem();
            // New items start editable, with the LogoOnly header style.
            Assert.True(settings.IsEditable);
            Assert.Equal(HeaderBusinessDetailsStyle.LogoOnly, settings.HeaderBusinessDetailsStyle);
            settings.TemplateName = "Blue";
            settings.IsDefault = true;
            settings.HeaderBusinessDetailsStyle = style;
            settings.Images = new Dictionary<string, byte[]> { { "HeaderLogo", new byte[100] }, { "ServiceHeaderLogo", new byte[50] } };
            settingsService.InsertItem(settings);

            // After the insert, exactly one image of the style's logo type exists, and LogoImageId
            // points at it.
            Assert.Equal(images.GetImages(logo, null).Single().Id, settings.LogoImageId);
            // Inserting a second default clears the flag on the earlier one.
            Assert.False(settingsService.GetTemplateSettingsByName("Previous").IsDefault);
            IFormTemplateSettings byDefault = settingsService.GetDefaultTemplateSettings();
            Assert.Equal("Blue", byDefault.TemplateName);
            Assert.Equal(100, byDefault.Images["headerlogo"].Length);

            byDefault.Images = new Dictionary<string, byte[]> { { "HeaderLogo", new byte[0] } };
            // Updating with an empty HeaderLogo array leaves two stored images.
            settingsService.UpdateItem(byDefault);
            Assert.Equal(2, images.GetImages(null, null).Count);
            ((FormTemplateSettings)byDefault).LogoImageId = 0;
            settingsService.UpdateItem(byDefault);
            Assert.Empty(images.GetImages(null, null));
            Assert.Null(settingsService.GetTemplateSettingsByName("Blue").LogoImageId);
            Assert.True(settingsService.GetTemplateSettingsByName("Blue").IsDefault);
        }

        /// <summary>
        /// The first save is audited as a Create that lists both fields. The save passed true is
        /// audited as an Update with one change. The third save, with nothing changed, adds no
        /// audit row. Only one notification message exists, and it describes the Create.
        /// </summary>
        [Fact]
        public void PaymentSettingsSavesAreAuditedAndNotified()
        {
            CompanyFile companyFile = FormsCompanyFile.Open();
            var service = FormsCompanyFile.Service<IFormPaymentSettingsService>(companyFile);
            IFormPaymentSettings settings = service.GetNewItem();
            settings.AccountName = "Example Company";
            settings.AccountNumber = "123";
            service.SaveFormPaymentSettings(settings);

            IFormPaymentSettings saved = service.GetFormPaymentSettings();
            saved.AccountNumber = "456";
            service.SaveFormPaymentSettings(saved, true);
            service.SaveFormPaymentSettings(service.GetFormPaymentSettings());

            Assert.Equal("456", service.GetFormPaymentSettings().AccountNumber);
            List<IAuditHistoryDetails> audits;
            AuditNotificationMessage message;
            // Audit rows and notification messages are read straight from their repositories
            // inside one unit of work.
            using (IUnitOfWork uow = companyFile.GetNewUnitOfWork(true))
            {
                audits = companyFile.RepositoryFactory.GetRepository<IAuditHistoryDetails>().GetItems(uow).ToList();
                message = companyFile.RepositoryFactory.GetRepository<AuditNotificationMessage>().GetItems(uow).Single();
            }
            Assert.Equal(new[] { AuditHistoryOperationType.Create, AuditHistoryOperationType.Update }, audits.Select(a => a.OperationType).ToArray());
            Assert.Equal(new[] { "AccountName", "AccountNumber" }, audits[0].AuditChanges.Select(c => c.PropertyName));
            AuditChange change = audits[1].AuditChanges.Single();
            Assert.Equal(("123", "456"), (change.OldValue, change.NewValue));
            Assert.All(audits, a => Assert.Equal(saved.Id, a.ResourceId));
            // Each audit entry gets its own UID even though both share the same ResourceId.
            Assert.NotEqual(audits[0].UID, audits[1].UID);
            Assert.Equal("Create FormPaymentSettingsId: " + saved.Id + ": AccountName '' -> 'Example Company'; AccountNumber '' -> '123'", message.Body);
        }
    }
}
