/*
 * Exercises three settings services on the example company file: company images, form template
 * settings and form payment settings. Each command obtains its service from the application for
 * that file and works on the records Open seeds plus what it saves itself. It then reads state
 * back to show what the service kept. The payment settings command also opens a unit of work to
 * list the audit history records and queued audit notification messages present after its saves.
 */
namespace Brivodex.Examples.Part011
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using VALNEVIK.Brivodex.API;
    using VALNEVIK.Brivodex.API.ApplicationServices.CloudQueue;
    using VALNEVIK.Brivodex.API.AuditHistory;
    using VALNEVIK.Brivodex.API.Enums;
    using VALNEVIK.Brivodex.API.Services.Forms;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Services.API.Entities;

    /// <summary>
    /// The examples of the company images, form template settings and form payment settings services (part 011).
    /// </summary>
    public static class SettingsExamples
    {
        /// <summary>
        /// company-images SIZE... : the first image becomes the default header logo, each is saved as a header logo.
        /// </summary>
        public static int CompanyImages(string[] args)
        {
            CompanyFile companyFile = FormsCompanyFile.Open(ref args);
            var service = companyFile.Application.CreateService<ICompanyImagesService>(companyFile);
            try
            {
                // Image contents are zero-filled arrays, so only their length varies. args[0]
                // sizes the default logo and is used again for the first image saved in the loop.
                service.SaveDefaultImage(new byte[int.Parse(args[0])], CompanyImageType.HeaderLogo);
                Console.WriteLine("default header logo: " + service.GetDefaultImage(CompanyImageType.HeaderLogo).Length + " bytes");
                foreach (string size in args)
                {
                    Console.WriteLine("saved image " + service.SaveImage(new byte[int.Parse(size)], CompanyImageType.HeaderLogo) + " (" + size + " bytes)");
                }
                // Asks for at most two header logos and prints their ids.
                Console.WriteLine("newest 2 header logos: " + string.Join(", ", service.GetImages(CompanyImageType.HeaderLogo, 2).Select(i => i.Id)));
                // GetImages with no type and a count of 1 must yield exactly one image, since
                // Single throws on none or on more than one.
                service.DeleteImage(service.GetImages(null, 1).Single().Id);
                service.DeleteDefaultImage(CompanyImageType.HeaderLogo);
                Console.WriteLine("after deleting the newest and the default: " + string.Join(", ", service.GetImages(null, null).Select(i => i.Id + (i.IsDefault ? " (default)" : ""))));
                return 0;
            }
            catch (BrivodexValidationException exception)
            {
                Console.WriteLine("refused: " + string.Join(", ", exception.ValidationResults.Select(r => r.Code)));
                return 1;
            }
        }

        /// <summary>
        /// template-settings NAME LogoOnly|ImageOnly LOGOSIZE : saved as the default template with both logos.
        /// </summary>
        public static int TemplateSettings(string[] args)
        {
            CompanyFile companyFile = FormsCompanyFile.Open(ref args);
            var service = companyFile.Application.CreateService<IFormTemplateSettingsService>(companyFile);
            Console.WriteLine("invoice themes: " + string.Join(", ", service.GetThemes("Invoices").Select(t => t.Name)));

            // A first template is inserted as the default before the one from the arguments. The
            // last line therefore shows whether inserting a second default leaves the first one
            // marked as default.
            IFormTemplateSettings first = service.GetNewItem();
            first.TemplateName = "Previous default";
            first.IsDefault = true;
            service.InsertItem(first);

            IFormTemplateSettings settings = service.GetNewItem();
            settings.TemplateName = args[0];
            settings.IsDefault = true;
            settings.HeaderBusinessDetailsStyle = (HeaderBusinessDetailsStyle)Enum.Parse(typeof(HeaderBusinessDetailsStyle), args[1], true);
            // Images are keyed by the image type's name. The service header logo gets half the
            // size, rounded down, so 1001 gives 1001 and 500 bytes.
            settings.Images = new Dictionary<string, byte[]>
            {
                { CompanyImageType.HeaderLogo.ToString(), new byte[int.Parse(args[2])] },
                { CompanyImageType.ServiceHeaderLogo.ToString(), new byte[int.Parse(args[2]) / 2] }
            };
            service.InsertItem(settings);

            // Id and LogoImageId are read from the same object after InsertItem, so they show what
            // the insert wrote back onto it.
            Console.WriteLine("saved " + settings.TemplateName + " as " + settings.Id + ", logo image " + settings.LogoImageId);
            IFormTemplateSettings byDefault = service.GetDefaultTemplateSettings();
            Console.WriteLine("default template: " + byDefault.TemplateName + ", images: " + string.Join(", ", byDefault.Images.Select(i => i.Key + " " + i.Value.Length + " bytes")));
            Console.WriteLine("previous default is default: " + service.GetTemplateSettingsByName("Previous default").IsDefault);
            return 0;
        }

        /// <summary>
        /// payment-settings ACCOUNTNAME ACCOUNTNUMBER [NEWACCOUNTNUMBER]
        /// </summary>
        public static int PaymentSettings(string[] args)
        {
            CompanyFile companyFile = FormsCompanyFile.Open(ref args);
            var service = companyFile.Application.CreateService<IFormPaymentSettingsService>(companyFile);
            IFormPaymentSettings settings = service.GetNewItem();
            settings.AccountName = args[0];
            settings.AccountNumber = args[1];
            // The first save uses the one-argument overload. With a third argument, the stored
            // settings are read back, the number is changed, and they are saved again with true as
            // the second argument.
            service.SaveFormPaymentSettings(settings);
            if (args.Length > 2)
            {
                IFormPaymentSettings saved = service.GetFormPaymentSettings();
                saved.AccountNumber = args[2];
                service.SaveFormPaymentSettings(saved, true);
            }

            IFormPaymentSettings stored = service.GetFormPaymentSettings();
            Console.WriteLine("payment settings " + stored.Id + ": " + stored.AccountName + " " + stored.AccountNumber);
            // Both repositories are read within one unit of work, which is disposed once both
            // lists are printed.
            using (IUnitOfWork uow = companyFile.GetNewUnitOfWork(true))
            {
                foreach (IAuditHistoryDetails details in companyFile.RepositoryFactory.GetRepository<IAuditHistoryDetails>().GetItems(uow))
                {
                    // Each audit record prints its operation, its metadata and every changed
                    // property as old and new values.
                    Console.WriteLine("audit: " + details.OperationType + " " + details.Metadata + " - " + string.Join("; ", details.AuditChanges.Select(c => c.PropertyName + " '" + c.OldValue + "' -> '" + c.NewValue + "'")));
                }
                foreach (AuditNotificationMessage message in companyFile.RepositoryFactory.GetRepository<AuditNotificationMessage>().GetItems(uow))
                {
                    Console.WriteLine("queued notification: " + message.Body);
                }
            }
            return 0;
        }
    }
}
