/*
 * Command handlers that produce forms and templates through the form service. Each handler first
 * opens the example company file, which strips the --region and --exclude-arl options out of args.
 * It then asks the application for the IFormService of that file and prints the returned PDF or
 * template names. Most handlers send exceptions from the service calls through PrintError: known
 * refusals become exit code 1 and anything else is rethrown. Appendix has no such handling, so its
 * failures escape.
 */
namespace Brivodex.Examples.Part011
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix;
    using VALNEVIK.Brivodex.API.Forms;
    using VALNEVIK.Brivodex.API.Services.Forms;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.FormServices;
    using VALNEVIK.Brivodex.RF.API.FormTemplates;

    /// <summary>
    /// The examples of the form service (part 011), got through the container as the host gets it.
    /// </summary>
    public static class FormServiceExamples
    {
        /// <summary>
        /// form KIND ID TEMPLATE [--draft] [--exclude-arl] [--region R]
        /// </summary>
        public static int Form(string[] args)
        {
            // Open takes args by ref and removes its own options, so the indexes below count only
            // the remaining arguments.
            CompanyFile companyFile = FormsCompanyFile.Open(ref args);
            var draft = args.Contains("--draft");
            // --draft is removed before positional arguments are read, so it may appear anywhere.
            // For example, "invoice --draft 7" still reads 7 as the id. The template name is null
            // when the third argument is left out.
            args = args.Where(a => a != "--draft").ToArray();
            FormInput input = FormsCompanyFile.CreateInput(args[0], int.Parse(args[1]), args.Length > 2 ? args[2] : null);
            IFormService formService = companyFile.Application.CreateService<IFormService>(companyFile);
            try
            {
                // Prints which handler type the factory picks for this input before the form is
                // generated. A failure here also goes through PrintError.
                Console.WriteLine("engine: " + new FormHandlerFactory(companyFile).GetFormHandler(input).GetType().Name);
                FormsCompanyFile.PrintPdf(draft ? formService.GetDraftForm(input) : formService.GetForm(input));
                return 0;
            }
            catch (Exception exception)
            {
                return FormsCompanyFile.PrintError(exception);
            }
        }

        /// <summary>
        /// merged-form KIND TEMPLATE ID...
        /// </summary>
        public static int MergedForm(string[] args)
        {
            CompanyFile companyFile = FormsCompanyFile.Open(ref args);
            IFormService formService = companyFile.Application.CreateService<IFormService>(companyFile);
            try
            {
                // master starts null, and each GetExtensibleForm call returns it extended with the
                // next id's document. input keeps the last id's input for finalising.
                object master = null;
                FormInput input = null;
                foreach (string id in args.Skip(2))
                {
                    input = FormsCompanyFile.CreateInput(args[0], int.Parse(id), args[1]);
                    master = formService.GetExtensibleForm(master, input);
                }
                // With no ids, both master and input are still null when passed to
                // FinaliseExtensibleForm.
                FormsCompanyFile.PrintPdf(formService.FinaliseExtensibleForm(master, input));
                return 0;
            }
            catch (Exception exception)
            {
                return FormsCompanyFile.PrintError(exception);
            }
        }

        /// <summary>
        /// sample-form DevExpressTemplate|XamlTemplate
        /// </summary>
        public static int SampleForm(string[] args)
        {
            CompanyFile companyFile = FormsCompanyFile.Open(ref args);
            IFormService formService = companyFile.Application.CreateService<IFormService>(companyFile);
            // The template type is parsed case-insensitively and outside the try block, so an
            // unknown name throws ArgumentException past PrintError.
            var configuration = new SampleFormConfiguration { TemplateType = (TemplateType)Enum.Parse(typeof(TemplateType), args[0], true) };
            try
            {
                FormsCompanyFile.PrintPdf(formService.CreateSampleForm(configuration));
                return 0;
            }
            catch (Exception exception)
            {
                return FormsCompanyFile.PrintError(exception);
            }
        }

        /// <summary>
        /// templates CATEGORY SUBCATEGORY [TEMPLATE] [--exclude-arl]
        /// </summary>
        public static int Templates(string[] args)
        {
            CompanyFile companyFile = FormsCompanyFile.Open(ref args);
            IFormService formService = companyFile.Application.CreateService<IFormService>(companyFile);
            try
            {
                Console.WriteLine("templates for " + args[0] + "/" + args[1] + ": " + string.Join(", ", formService.GetFilteredTemplates(args[0], args[1]).Select(t => t.Name)));
                ISalesTemplates salesTemplates = formService.GetSalesTemplates();
                Console.WriteLine("sales templates: " + string.Join(", ", salesTemplates.Templates.Select(t => t.Name)));
                Console.WriteLine("sales templates (XAML): " + string.Join(", ", salesTemplates.ArlTemplates.Select(t => t.Category + "/" + t.SubCategory + " " + t.Name)));
                // The CanGenerateForm check runs only when a template name follows the category
                // and sub category.
                if (args.Length > 2)
                {
                    Console.WriteLine("can generate " + args[2] + ": " + formService.CanGenerateForm(args[2], args[0], args[1]));
                }
                return 0;
            }
            catch (Exception exception)
            {
                return FormsCompanyFile.PrintError(exception);
            }
        }

        /// <summary>
        /// appendix TITLE YYYY-MM-DD=HOURS...
        /// </summary>
        public static int Appendix(string[] args)
        {
            CompanyFile companyFile = FormsCompanyFile.Open(ref args);
            IFormService formService = companyFile.Application.CreateService<IFormService>(companyFile);
            // Each later argument is split at "=" into a date and an hour count, both parsed with
            // the invariant culture. Two arguments with the same date make ToDictionary throw, and
            // an argument without "=" fails on a[1].
            var data = new FormAppendixData
            {
                EntityUid = Guid.NewGuid(),
                Title = args[0],
                Hours = args.Skip(1).Select(a => a.Split('=')).ToDictionary(a => DateTime.Parse(a[0], CultureInfo.InvariantCulture), a => decimal.Parse(a[1], CultureInfo.InvariantCulture))
            };
            // The appendix is always built with the MonthlyHoursList template. Nothing here
            // catches exceptions.
            FormsCompanyFile.PrintPdf(formService.CreateFormAppendixPdf((int)FormTemplateType.MonthlyHoursList, data));
            return 0;
        }
    }
}
