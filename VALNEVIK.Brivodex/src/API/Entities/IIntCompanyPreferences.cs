/*
 * Adds customer and supplier credit terms, a credit-limit warning password string and an
 * IntegrateMPoweredServices flag to company preferences.
 */
namespace VALNEVIK.Brivodex.API.Entities
{
    public interface IIntCompanyPreferences : ICompanyPreferences
    {
        ITerm CustomerCreditTerms { get; set; }
        ITerm SupplierCreditTerms { get; set; }
        string CreditLimitWarningPassword { get; set; }
        bool IntegrateMPoweredServices { get; set; }
    }
}
