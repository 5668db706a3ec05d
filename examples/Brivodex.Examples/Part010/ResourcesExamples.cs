namespace Brivodex.Examples.Part010
{
    using System;
    using System.Linq;
    using VALNEVIK.Brivodex.API.Configuration;
    using VALNEVIK.Brivodex.RF.Resources.Utilities;

    /// <summary>
    /// The examples of part 010: amounts in words, lexicon and enum texts, report strings, hover help, images.
    /// </summary>
    public static class ResourcesExamples
    {
        /// <summary>
        /// amounts-to-words 1001005
        /// </summary>
        public static int AmountsToWords(string[] args)
        {
            Console.WriteLine(decimal.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture).ConvertToWords());
            return 0;
        }

        /// <summary>
        /// lexicon KEY [REGION [SUFFIX]]
        /// </summary>
        public static int Lexicon(string[] args)
        {
            Console.WriteLine(LocalisationUtils.GetLocalisedText(args[0], ProfileArgument.Parse(args, 1), args.Length > 2 ? args[2] : null));
            return 0;
        }

        /// <summary>
        /// enum-text TYPE VALUE [REGION [SUFFIX]], TYPE one of the product's enums (ComplianceRegion, ...)
        /// </summary>
        public static int EnumText(string[] args)
        {
            Type enumType = typeof(ProductCode).Assembly.GetTypes().FirstOrDefault(t => t.IsEnum && t.Name == args[0]);
            if (enumType == null)
            {
                Console.Error.WriteLine("no enum " + args[0]);
                return 1;
            }
            var value = (Enum)Enum.Parse(enumType, args[1], true);
            Console.WriteLine(value.GetLocalisedText(ProfileArgument.Parse(args, 2), args.Length > 3 ? args[3] : null) ?? "(not offered in this profile)");
            return 0;
        }

        /// <summary>
        /// rf-text KEY [REGION]
        /// </summary>
        public static int RFText(string[] args)
        {
            RFResourcesProductInfo.Current = ProfileArgument.Parse(args, 1);
            Console.WriteLine(RFLocalisationUtil.GetRFLocalisedText(args[0]) ?? "(no such key)");
            return 0;
        }

        /// <summary>
        /// hover-help FORM FIELD [REGION]
        /// </summary>
        public static int HoverHelp(string[] args)
        {
            RFResourcesProductInfo.Current = ProfileArgument.Parse(args, 2);
            RibbonHoverHelp help = HoverHelpUtil.GetRibbonHoverHelp(args[0], args[1]);
            Console.WriteLine(help == null ? "(no hover help)" : help.Title + ": " + help.Tooltip);
            return 0;
        }

        /// <summary>
        /// image PATH: the packaged WPF image; WPF is not in Mono, so there it reports the failure.
        /// </summary>
        public static int Image(string[] args)
        {
            try
            {
                Console.WriteLine(GetImageUri(args[0]));
                return 0;
            }
            catch (Exception exception) when (exception is TypeLoadException || exception is MissingMemberException || exception is System.IO.FileNotFoundException)
            {
                Console.Error.WriteLine("WPF (PresentationCore) is not available here: " + exception.GetType().Name + ": " + exception.Message);
                return 1;
            }
        }

        private static string GetImageUri(string path)
        {
            return ImageUtil.Instance.GetImage(path).UriSource.ToString();
        }
    }
}
