/*
 * Console commands that print what shared utility and configuration helpers return: folder paths,
 * cloud client settings, financial, payroll and calendar date calculations, and the HTTP headers
 * attached to a WCF message. Each public method takes the command's remaining arguments, writes
 * plain text lines to standard output and returns 0. None keeps state between calls or shares any
 * with the others. Required arguments are read by index without a length check, so a missing one
 * surfaces as an IndexOutOfRangeException rather than a usage message.
 */
namespace Brivodex.Examples.Part002
{
    using System;
    using System.Globalization;
    using System.ServiceModel.Channels;
    using AR.Common.Configuration;
    using AR.Common.FileSystem;
    using AR.Common.oAuth.VALNEVIK.Brivodex.Utilities;
    using AR.Common.Utility;

    /// <summary>
    /// Folders, cloud client configuration, dates and WCF headers (part 002).
    /// </summary>
    public static class CommonExamples
    {
        /// <summary>
        /// app-folders [FILE-URI]: the product and company folders (none is created).
        /// </summary>
        public static int Folders(string[] args)
        {
            // Enum.GetValues walks every declared AppFolderType value, so a value added to the
            // enum is printed here with no change to this loop.
            foreach (AppFolderType type in Enum.GetValues(typeof(AppFolderType)))
            {
                Console.WriteLine(type + ": " + AppFolder.GetAppFolderPath(type));
            }

            // All five path helpers below are called with the same false argument, so their
            // results are shown under one setting.
            Console.WriteLine("user documents: " + PathUtils.GetUserDocumentsBaseFolder(false));
            Console.WriteLine("user app data product: " + PathUtils.GetUserAppDataProductBaseFolder(false));
            Console.WriteLine("all users app data: " + PathUtils.GetAllUsersAppDataBaseFolder(false));
            Console.WriteLine("user temp: " + PathUtils.GetUserTempPath(false));
            Console.WriteLine("backup: " + PathUtils.GetVALNEVIKBackupPath(false));
            // The file URI is optional; without it only the folder list is printed.
            if (args.Length > 0)
            {
                Console.WriteLine("path of " + args[0] + ": " + DirectoryUtils.GetPathFromUri(args[0]));
            }

            return 0;
        }

        /// <summary>
        /// cloud-config: the cloudClient section of Brivodex.Examples.exe.config.
        /// </summary>
        public static int CloudConfig(string[] args)
        {
            // The section is read through a static property rather than passed in, so args is
            // ignored and the output depends only on the loaded configuration file.
            var configuration = CloudClientConfigurationSection.Configuration;
            Console.WriteLine("brivodexServicesUrl: " + configuration.BrivodexServicesUrl);
            Console.WriteLine("collaborationServicesUrl: " + configuration.CollaborationServicesUrl);
            Console.WriteLine("companyFileIdentityProviderUrl: " + configuration.CompanyFileIdentityProviderUrl);
            Console.WriteLine("valnevikIdentityProviderUrl: " + configuration.ValnevikIdentityProviderUrl);
            Console.WriteLine("createCompanyFileTimeoutSeconds: " + configuration.CreateCompanyFileTimeoutSeconds);
            Console.WriteLine("restoreCompanyFileTimeoutSeconds: " + configuration.RestoreCompanyFileTimeoutSeconds);
            Console.WriteLine("restoreCompanyFilePollFrequencySeconds: " + configuration.RestoreCompanyFilePollFrequencySeconds);
            Console.WriteLine("provisionCloudFileMaxPollTimeSeconds: " + configuration.ProvisionCloudFileMaxPollTimeSeconds);
            return 0;
        }

        /// <summary>
        /// dates DATE [LAST-FINANCIAL-MONTH] [CURRENT-FINANCIAL-YEAR]: financial year, payroll year and
        /// calendar helpers for a date (yyyy-MM-dd); the defaults are June and the date's financial year.
        /// </summary>
        public static int Dates(string[] args)
        {
            // ParseExact with the invariant culture accepts only the yyyy-MM-dd form, such as
            // 2024-08-15, and throws FormatException for anything else.
            var date = DateTime.ParseExact(args[0], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            // The last financial month defaults to 6 (June) and must parse as an integer under the
            // invariant culture.
            var lastMonth = args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 6;
            // Without an explicit year, a date after the last financial month belongs to the next
            // year: 2024-08-15 with month 6 gives 8 > 6, so 2025, while 2024-03-10 gives 2024.
            var financialYear = args.Length > 2 ? int.Parse(args[2], CultureInfo.InvariantCulture) : date.Year + (date.Month > lastMonth ? 1 : 0);
            // The year and period computed for the date come back through out parameters and are
            // printed apart from financialYear, so they can be compared with a year supplied as
            // the third argument.
            DateUtility.GetFinancialYearAndPeriod(date, false, lastMonth, financialYear, out var year, out var period);
            Console.WriteLine("financial year " + year + ", period " + period);
            // The range line uses financialYear, not the computed year, so with an explicit third
            // argument it shows that year's bounds and whether the date falls inside them.
            Console.WriteLine("financial year " + financialYear + ": " + DateUtility.GetStartOfFinancialYear(financialYear, lastMonth).ToString("yyyy-MM-dd") + " to " + DateUtility.GetEndOfFinancialYearDay(financialYear, lastMonth).ToString("yyyy-MM-dd") + ", contains date: " + date.IsInFinancialYear(financialYear, lastMonth));
            var payrollYear = DateUtility.GetPayrollYear(date);
            // The end date is printed down to milliseconds so the time part of the payroll year
            // end is visible.
            Console.WriteLine("payroll year " + payrollYear + ": " + DateUtility.PayrollYearStartDate(payrollYear).ToString("yyyy-MM-dd") + " to " + DateUtility.PayrollYearEndDate(payrollYear).ToString("yyyy-MM-dd HH:mm:ss.fff"));
            Console.WriteLine("month: " + date.GetFirstDayOfThisMonth().ToString("yyyy-MM-dd") + " to " + date.GetLastDayOfThisMonth().ToString("yyyy-MM-dd") + ", last second " + date.GetMonthEnd(true).ToString("yyyy-MM-dd HH:mm:ss"));
            // The week start is taken with Monday as the first day, and GetEndOfWeek is applied to
            // that start rather than to the date itself.
            Console.WriteLine("week from Monday: " + date.GetStartOfWeek(DayOfWeek.Monday).ToString("yyyy-MM-dd") + " to " + date.GetStartOfWeek(DayOfWeek.Monday).GetEndOfWeek().ToString("yyyy-MM-dd HH:mm:ss.fff"));
            // The invariant culture keeps the abbreviated day name in English whatever the
            // machine's culture is.
            Console.WriteLine("end of day: " + date.GetEndOfDay().ToString("HH:mm:ss.fff") + ", next working day: " + DateUtility.GetNextWorkingDay(date).ToString("yyyy-MM-dd ddd", CultureInfo.InvariantCulture));
            return 0;
        }

        /// <summary>
        /// wcf-headers TOKEN: the HTTP headers set on a WCF message.
        /// </summary>
        public static int WcfHeaders(string[] args)
        {
            // The message has a SOAP 1.1 envelope, the action urn:example and no body; it only
            // carries the headers and is never sent.
            var message = Message.CreateMessage(MessageVersion.Soap11, "urn:example");
            // The token is the first argument and is required.
            message.SetAuthorizationBearerHeader(args[0]);
            message.SetArlClientUserAgentHeader();
            // Reading the headers back through GetHttpHeader shows what the two setters stored on
            // the message.
            Console.WriteLine("Authorization: " + message.GetHttpHeader("Authorization"));
            Console.WriteLine("User-Agent: " + message.GetHttpHeader("User-Agent"));
            return 0;
        }
    }
}
