/*
 * Picks a form handler by form input or template type, or returns the XAML or DevExpress one.
 */
using VALNEVIK.Brivodex.API.Forms;

namespace VALNEVIK.Brivodex.FormServices
{
    public interface IFormHandlerFactory
    {
        IFormHandler GetFormHandler(IFormInput formInput);
        IFormHandler GetFormHandler(TemplateType type);
        IFormHandler GetXamlFormHandler();
        IFormHandler GetDevExpressFormHandler();
    }
}
