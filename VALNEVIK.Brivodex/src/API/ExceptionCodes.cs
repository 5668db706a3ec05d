/*
 * Named exception codes, six about forms (missing form, ARL product, PDF generation, invalid
 * category, sub category or template name) and one read-only message.
 */
namespace VALNEVIK.Brivodex.API
{
    public enum ExceptionCodes
    {
        FORMS_FORM_DOES_NOT_EXIST,
        FORMS_ARL_NOT_A_OPTIONAL_PRODUCT,
        GENERATE_PDF_FORM_ERROR,
        FormsServiceInvalidFormCategory,
        FormsServiceInvalidFormSubCategory,
        FormsServiceInvalidFormTemplateName,
        ReadOnlyMessage
    }
}
