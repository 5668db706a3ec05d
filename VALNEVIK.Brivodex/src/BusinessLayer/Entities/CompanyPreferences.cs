/*
 * Company preferences entity holding customer and supplier credit terms, a credit-limit warning
 * password and a services integration flag.
 */
using VALNEVIK.Brivodex.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.Entities
{
    public class CompanyPreferences : IIntCompanyPreferences
    {
        public ITerm CustomerCreditTerms { get; set; }

        public ITerm SupplierCreditTerms { get; set; }

        public string CreditLimitWarningPassword { get; set; }

        public bool IntegrateMPoweredServices { get; set; }
    }
}
