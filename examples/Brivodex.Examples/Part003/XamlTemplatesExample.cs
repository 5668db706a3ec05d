/*
 * Opens a company file from the command arguments, lists the names of the selectable XAML
 * templates for a category and subcategory and, when a third argument is given, reports whether a
 * named template is present. A BrivodexServiceException from the provider is printed by its code
 * and yields exit code 1.
 */
namespace Brivodex.Examples.Part003
{
    using System;
    using System.Linq;
    using Brivodex.Examples.Part011;
    using VALNEVIK.Brivodex.API;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Forms.Xaml;

    /// <summary>
    /// xaml-templates CATEGORY SUBCATEGORY [TEMPLATE] : the XAML (ARL) engine's templates of a category, and whether
    /// it holds a template.
    /// </summary>
    public static class XamlTemplatesExample
    {
        public static int Run(string[] args)
        {
            // args is passed by ref, so the indexes below read the array as it stands after Open
            // returns.
            CompanyFile companyFile = FormsCompanyFile.Open(ref args);
            var provider = new XamlFormProvider(companyFile);
            try
            {
                Console.WriteLine("XAML templates for " + args[0] + "/" + args[1] + ": " + string.Join(", ", provider.GetSelectableTemplates(args[0], args[1]).Select(t => t.Name)));
                if (args.Length > 2)
                {
                    // ContainsTemplate takes the template name first, then the category and
                    // subcategory.
                    Console.WriteLine("contains " + args[2] + ": " + provider.ContainsTemplate(args[2], args[0], args[1]));
                }
                return 0;
            }
            catch (BrivodexServiceException exception)
            {
                Console.WriteLine("refused: " + exception.Code);
                return 1;
            }
        }
    }
}
