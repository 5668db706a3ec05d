/*
 * Codes that name broken business rules, carried in ValidationResult.Code.
 */
namespace VALNEVIK.Brivodex.ValidationFramework
{
    public enum ValidationCodes
    {
        CompanyImageTooLarge
    }
}
