using System.Globalization;
using VALNEVIK.Brivodex.API.Configuration;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.BusinessLayer.Framework.Core
{
    /// <summary>
    /// The culture of the company's region: English (Australia) or English (New Zealand), the invariant culture
    /// for any other region.
    /// </summary>
    public class CompanyCulture : ICompanyCulture
    {
        public CompanyCulture(IProductProfile productProfile)
        {
            switch (productProfile?.ComplianceRegion)
            {
                case ComplianceRegion.Australia:
                    CultureInfo = CultureInfo.GetCultureInfo("en-AU");
                    break;
                case ComplianceRegion.NewZealand:
                    CultureInfo = CultureInfo.GetCultureInfo("en-NZ");
                    break;
                default:
                    CultureInfo = CultureInfo.InvariantCulture;
                    break;
            }
        }

        public CultureInfo CultureInfo { get; }
    }
}
