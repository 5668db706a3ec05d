/*
 * Maps each command name, compared without regard to case, to an example method that takes the
 * remaining arguments and returns an exit code. It then runs the command named by the first
 * argument. With no arguments, or with an unknown name, it prints the sorted command list to
 * standard error and returns 2. Otherwise the process exits with whatever the example returns.
 */
namespace Brivodex.Examples
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Runs one example by its command name: mono Brivodex.Examples.exe COMMAND [ARGS].
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Because of OrdinalIgnoreCase, FORMS-DATA and forms-data find the same entry. The
            // collection initializer calls Add, so a name listed twice would throw
            // ArgumentException as soon as the dictionary is built.
            var commands = new Dictionary<string, Func<string[], int>>(StringComparer.OrdinalIgnoreCase)
            {
                // part 002 / 004
                { "companyfile-wrapper", Part002.CompanyFileExamples.Wrapper },
                { "companyfile-create", Part002.CompanyFileExamples.Create },
                { "companyfile-task", Part002.CompanyFileExamples.Task },
                { "companyfile-insert", Part002.CompanyFileExamples.Insert },
                { "companyfile-ef", Part002.CompanyFileExamples.EntityFramework },
                { "companyfile-upgrade", Part002.CompanyFileExamples.Upgrade },
                { "localdb", Part002.CompanyFileExamples.LocalDb },
                { "app-folders", Part002.CommonExamples.Folders },
                { "cloud-config", Part002.CommonExamples.CloudConfig },
                { "dates", Part002.CommonExamples.Dates },
                { "wcf-headers", Part002.CommonExamples.WcfHeaders },

                // part 005
                { "azure-queue", Part005.AzureStorageExamples.Queue },
                { "azure-blob", Part005.AzureStorageExamples.Blob },
                { "azure-audit", Part005.AzureStorageExamples.Audit },

                // part 006
                { "ensure-host", Part006.EnsureHostExample.Run },
                { "payroll-insert", Part006.PayrollInsertExample.Run },
                { "pay-run", Part006.PayRunExample.Run },

                // parts 008 / 010 / 012
                { "business-details", Part008.BusinessDetailsExample.Run },
                { "amounts-to-words", Part010.ResourcesExamples.AmountsToWords },
                { "lexicon", Part010.ResourcesExamples.Lexicon },
                { "enum-text", Part010.ResourcesExamples.EnumText },
                { "rf-text", Part010.ResourcesExamples.RFText },
                { "hover-help", Part010.ResourcesExamples.HoverHelp },
                { "image", Part010.ResourcesExamples.Image },
                { "forms-data", Part012.FormsDataExample.Run },

                // parts 003 / 011
                { "form", Part011.FormServiceExamples.Form },
                { "merged-form", Part011.FormServiceExamples.MergedForm },
                { "sample-form", Part011.FormServiceExamples.SampleForm },
                { "templates", Part011.FormServiceExamples.Templates },
                { "appendix", Part011.FormServiceExamples.Appendix },
                { "company-images", Part011.SettingsExamples.CompanyImages },
                { "template-settings", Part011.SettingsExamples.TemplateSettings },
                { "payment-settings", Part011.SettingsExamples.PaymentSettings },
                { "xaml-templates", Part003.XamlTemplatesExample.Run },

                // part 009
                { "version-detection", Part009.VersionDetectionExample.Run },

            };

            Func<string[], int> command;
            // The Length check comes first, so args[0] is never read from an empty array; when
            // TryGetValue fails it leaves command null and this branch returns.
            if (args.Length == 0 || !commands.TryGetValue(args[0], out command))
            {
                // The names are sorted with the default string comparer, so the list does not
                // follow the order of the initializer.
                Console.Error.WriteLine("usage: Brivodex.Examples.exe COMMAND [ARGS]; commands: " + string.Join(", ", commands.Keys.OrderBy(k => k)));
                return 2;
            }

            // The command name is dropped, so forms-data CAT SUB 7 passes CAT, SUB, 7 to the
            // example, which reads its own arguments from index 0.
            return command(args.Skip(1).ToArray());
        }
    }
}
