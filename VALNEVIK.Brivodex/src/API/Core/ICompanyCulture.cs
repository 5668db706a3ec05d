/*
 * Wraps the CultureInfo that ICompanyFile.Culture hands to callers.
 */
using System.Globalization;

namespace VALNEVIK.Brivodex.API.Core
{
    public interface ICompanyCulture
    {
        CultureInfo CultureInfo { get; }
    }
}
